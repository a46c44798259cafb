/*
 * A confirmation panel: Init shows it, YES quits the application, and NO only hides it.
 */
using UnityEngine;

public class ExitConfirm : MonoBehaviour {
	
	public void Init()
	{
		gameObject.SetActive(true);	
	}
	public void YES()
	{
		Application.Quit();
		gameObject.SetActive(false);	
	}
	public void NO()
	{
		gameObject.SetActive(false);	
	}
}
