/*
 * Shows one skill in the slot row: Rebuild sets the icon sprite, alpha and BoxCollider from
 * SkillData, and a click opens the shared tooltip for that skill.
 */
using UnityEngine;

public class SkillSlot: MonoBehaviour
{
	//=============================================
	//	Properties
	//=============================================
	
	public SkillUI 			SkillData;
	public SkillInventory	parantInven;	
	public int index = -1;
	
	//=============================================
	private UISprite icon;
	//=============================================
	//	Functions
	//=============================================
	
	public void Start()
	{
		icon = Utilities.FindComponent<UISprite>(transform.parent, "icon");
	}

	public void Update ()
	{
	}
	
	public void Rebuild()
	{	
		if( icon == null)
		{
			// The manager may call Rebuild before this slot's Start has run, so the icon is looked
			// up here as well.
			icon = Utilities.FindComponent<UISprite>(transform.parent, "icon");
		}
		
		if( SkillData != null)
		{
			if(SkillData.skillID == SkillID.None)
			{
				// None shows a half-transparent icon that keeps its previous sprite. Only a real
				// ID sets the sprite name and enables the collider that receives clicks.
				icon.alpha = 0.5f;
				gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				icon.alpha = 1;
				icon.spriteName = SkillData.skillID.ToString();
				gameObject.GetComponent<BoxCollider>().enabled = true;
			}
		}
		else
		{
			icon.alpha = 0;
			gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		
	}	
	
	private void OnClick()
	{
		if ( SkillData != null )
		{
			if( PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}
			
			Tooltip Tooltip = Utilities.Find(PlayerData.instance.SubUI.transform, "00 - Tooltip").GetComponent<Tooltip>();
			Tooltip.gameObject.SetActiveRecursively(true);
			// The tooltip keys are the SkillID member name and that name plus "_desc".
			Tooltip.Set(SkillData.skillID.ToString(), SkillData.skillID.ToString() + "_desc", 0f);
		}
	}
	
	
}
