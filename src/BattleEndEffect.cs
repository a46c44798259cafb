/*
 * Shows a unit's model as a non-interactive display under this object, and switches a sibling
 * named "battle end effect" on and off. SetUnitData replaces any earlier model and hides the
 * effect, StartEffect turns the effect on, and Close destroys the model and hides the effect
 * again.
 */
using UnityEngine;

public class BattleEndEffect : MonoBehaviour
{
	private GameObject m_kUnitObj;
	private GameObject m_kEffect;
	
	private void Awake()
	{
		// The parent must have a child named "battle end effect", because .gameObject is read from
		// the lookup result without a null check.
		m_kEffect = gameObject.transform.parent.FindChild("battle end effect").gameObject;
	}
	
	private void Start()
	{
	
	}
	
	public void	SetUnitData( CharactorUI kCharactor )
	{
		if( m_kUnitObj != null )
		{
			Destroy( m_kUnitObj );
		}
		
		// The method stops early when there is no model path or no instance is created. Any
		// earlier model has already been destroyed by then, so nothing is left displayed.
		string path = CharactorUI.Get_UnitObj_Path( kCharactor.unitID );
		if( string.IsNullOrEmpty(path) == true )
		{
			return;
		}
		
		m_kUnitObj = NGUITools.AddChild( gameObject, Resources.Load( path ) as GameObject );
		if( m_kUnitObj == null )
		{
			return;
		}
		
		// Colliders, MobileUnit and audio are switched off on the spawned model, so it takes no
		// clicks or hits, does not move and makes no sound.
		Collider[] aColliders = m_kUnitObj.GetComponentsInChildren<Collider>();
		foreach( Collider collider in aColliders )
		{
			collider.enabled = false;
		}
		
		MobileUnit mobile = m_kUnitObj.GetComponent<MobileUnit>();
		if(mobile != null)
		{
			mobile.enabled = false;
		}
		
		AudioSource audio = m_kUnitObj.GetComponent<AudioSource>();
		if(audio != null)
		{
			audio.enabled = false;
		}
		
		NGUITools.SetLayer( m_kUnitObj, 25 );
		
		if( m_kEffect )
		{
			// The effect stays off until StartEffect is called.
			m_kEffect.SetActiveRecursively(false);
		}
		
		m_kUnitObj.animation.Play("idle");
	}
	
	public void Close()
	{
		NGUITools.DestroyImmediate( m_kUnitObj );
		if( m_kEffect )
		{
			m_kEffect.SetActiveRecursively(false);
		}
	}
	
	public void StartEffect()
	{
		if( m_kEffect )
		{
			m_kEffect.SetActiveRecursively(true);
		}
	}
}
