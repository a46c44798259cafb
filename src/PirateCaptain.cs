/*
 * Pirate that alternates between its primary skill and a gunfire skill, moving item damage with
 * each switch. AddItemStats records the cutlass and pistol rank stats and takes the pistol's value
 * out of baseAttackDamage. OnUpdate switches to gunfire once it is ready and no animation is
 * playing, trading the cutlass value for the pistol's, and reverses both when gunfire is spent.
 * InitSkills caches the gunfire skill and then calls InitFireNode.
 */
using UnityEngine;

public class PirateCaptain : Pirate
{
	protected SkillBase			gunFire_Skill;
	
	/// <summary>
	/// Rank stats of the equipped cutlass and pistol; they stay zero if no such item is equipped,
	/// so the swaps in OnUpdate then change nothing.
	/// </summary>
	private float cutlassItemAdd = 0f;
	private float pistolItemAdd = 0f;
	
	public string fireNode = string.Empty;
	public  Vector3 firePos = new Vector3( 0f, 0f, 0f );
	
	public PirateCaptain() : base()
	{
		unitID = EUnitID.C_PIRATECAPTAIN;
	}
	
	/// <summary>
	/// Example: with baseAttackDamage 20 after the base call, a cutlass stat of 4 and a pistol stat
	/// of 6, this leaves 14. The switch to gunfire makes it 14 - 4 + 6 = 16, and switching back
	/// restores 14.
	/// </summary>
	public override  void AddItemStats()
	{		
		base.AddItemStats();
		
		foreach( BaseItem item in itemsEquiped)
		{
			ItemData itemData = battleMain.itemDB.GetItemData( (ItemID)item.itemID );
			
			if ( item.itemID == EItemID.WR_CUTLASS)
			{
				if(item.itemRank == EItemRank.IR_BASE)
				{
					cutlassItemAdd = itemData.StatBase;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					cutlassItemAdd = itemData.Stat1Star;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					cutlassItemAdd = itemData.Stat2Star;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					cutlassItemAdd = itemData.Stat3Star;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					cutlassItemAdd = itemData.Stat4Star;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					cutlassItemAdd = itemData.Stat5Star;
				}
			}
			
			// Only the pistol stat is subtracted now, so the primary skill attacks without it.
			if ( item.itemID == EItemID.WL_PISTOL )
			{
				if(item.itemRank == EItemRank.IR_BASE)
				{
					pistolItemAdd = itemData.StatBase;
					baseAttackDamage -= pistolItemAdd;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					pistolItemAdd = itemData.Stat1Star;
					baseAttackDamage -= pistolItemAdd;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					pistolItemAdd = itemData.Stat2Star;
					baseAttackDamage -= pistolItemAdd;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					pistolItemAdd = itemData.Stat3Star;
					baseAttackDamage -= pistolItemAdd;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					pistolItemAdd = itemData.Stat4Star;
					baseAttackDamage -= pistolItemAdd;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					pistolItemAdd = itemData.Stat5Star;
					baseAttackDamage -= pistolItemAdd;
				}
			}
		}
	}
	
	public override void Awake()
	{
		 base.Awake();	
		animation["attack"].wrapMode = WrapMode.Once;
	}
	
	public override void InitSkills()
	{
		base.InitSkills();
		
		foreach( SkillBase skill in Skills)
		{
			if ( skill.SKILLID == ESkillID.SI_GUNFIRE)
			{
				gunFire_Skill = skill;
			}
		}
		
		InitFireNode();
		
	}
	
	
	public override void InitFireNode()
	{
		allChildren = GetComponentsInChildren<Transform>();
		// The fire point defaults to the unit's own transform and keeps that value when no child's
		// name matches fireNode.
		fireTransform = transform;
		
		// GetComponentsInChildren also returns the unit's own transform, and the loop stops at the
		// first name match.
		for ( int i = 0; i < allChildren.Length;i++)
		{
			if ( allChildren[i].name == fireNode)
			{
				fireTransform = allChildren[i];
				break;
			}	
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{		
		if ( gunFire_Skill.bSkillReady && !currentSkill.bPlayingAnimation)
			{
				if (currentSkill.SKILLID == primarySkill.SKILLID)
					{	
						SwitchCurrentSkill(gunFire_Skill);
						
						// The primary-skill checks make the two swaps alternate, so
						// baseAttackDamage returns to its earlier value after each round trip.
						baseAttackDamage -= cutlassItemAdd;
						baseAttackDamage += pistolItemAdd;
					}
			}
			else if( !gunFire_Skill.bSkillReady  && (currentSkill.SKILLID != primarySkill.SKILLID) && !currentSkill.bPlayingAnimation)
			{
				SwitchCurrentSkill(primarySkill);
				
				baseAttackDamage += cutlassItemAdd;
				baseAttackDamage -= pistolItemAdd;
			}
		
		base.OnUpdate(deltaTime);
	}
}
