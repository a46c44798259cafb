/*
 * Base popup with empty virtual hooks. ActiveTrue and ActiveFalse toggle the GameObject, and the
 * OK and cancel handlers only log, so subclasses override them and may call the base versions.
 */
using UnityEngine;

public class PopupBase : MonoBehaviour 
{
    public virtual void Start()
    {
	
	}
	
	public virtual void Update()
    {
	
	}
    
    public virtual void Init()
    {
    
    }

    public virtual void InitUI()
    {
        
    }

    public virtual void ActiveFalse()
    {
        this.gameObject.SetActive(false);
    }

    public virtual void ActiveTrue()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void OnClick_Ok()
    {
        Debug.Log("OnClick_Ok");
    }

    public virtual void Onclick_Cancel()
    {
        Debug.Log("Onclick_Cancel");
    }

}
