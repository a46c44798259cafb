/// <summary>
/// Static helpers for a Unity game: they map a unit identifier to its tier, search a GameObject
/// hierarchy by name, turn server timestamps into dates and elapsed seconds, scale values by
/// percentages, and pick a random index by weight. The methods share no state of their own. Both
/// time helpers read PlayerData.instance.ServerTime, so that value must be set before they are
/// called, and GetSeverTime uses GetServerCurrentTime as its current moment.
/// </summary>
public class CommonUtil
{
	/// <summary>
	/// Tests the identifier against four fixed lists in order, and the first list that holds it
	/// decides the tier; an identifier in none of them yields NONE.
	/// </summary>
	public static CharcterTier CharacterTierSelect(UnitID _uid)
	{
		if (_uid == UnitID.swordsman || _uid == UnitID.archer || _uid == UnitID.mage || _uid == UnitID.defender || _uid == UnitID.knight || _uid == UnitID.spearman || _uid == UnitID.goliath || _uid == UnitID.rogue || _uid == UnitID.elementalist)
		{
			return CharcterTier.TIER1;
		}
		if (_uid == UnitID.destroyer || _uid == UnitID.warrior || _uid == UnitID.drillshooter || _uid == UnitID.arcshooter || _uid == UnitID.firemage || _uid == UnitID.blackmage || _uid == UnitID.protector || _uid == UnitID.paladin || _uid == UnitID.lancer || _uid == UnitID.assaultknight || _uid == UnitID.longspearman || _uid == UnitID.javelinthrower || _uid == UnitID.cyclops || _uid == UnitID.titan || _uid == UnitID.pirate || _uid == UnitID.shadow || _uid == UnitID.combatelementalist || _uid == UnitID.guardianelementalist)
		{
			return CharcterTier.TIER2;
		}
		if (_uid == UnitID.demolisher || _uid == UnitID.berserker || _uid == UnitID.swordmaster || _uid == UnitID.sworddancer || _uid == UnitID.augershooter || _uid == UnitID.interceptor || _uid == UnitID.hawkeye || _uid == UnitID.stinger || _uid == UnitID.firemaster || _uid == UnitID.doomcaster || _uid == UnitID.deathbringer || _uid == UnitID.silencer || _uid == UnitID.guardian || _uid == UnitID.dreadnaught || _uid == UnitID.smasher || _uid == UnitID.suppressor || _uid == UnitID.striker || _uid == UnitID.steelknight || _uid == UnitID.dragonknight || _uid == UnitID.basher || _uid == UnitID.executioner || _uid == UnitID.spartan || _uid == UnitID.sweeper || _uid == UnitID.hastati || _uid == UnitID.gigantes || _uid == UnitID.colossus || _uid == UnitID.atlas || _uid == UnitID.stomper || _uid == UnitID.piratecaptain || _uid == UnitID.pirateswordsman || _uid == UnitID.ninja || _uid == UnitID.assassin || _uid == UnitID.windelementalist || _uid == UnitID.fireelementalist || _uid == UnitID.waterelementalist || _uid == UnitID.earthelementalist)
		{
			return CharcterTier.TIER3;
		}
		if (_uid == UnitID.paragon_demolisher || _uid == UnitID.paragon_berserker || _uid == UnitID.paragon_swordmaster || _uid == UnitID.paragon_sworddancer || _uid == UnitID.paragon_augershooter || _uid == UnitID.paragon_interceptor || _uid == UnitID.paragon_hawkeye || _uid == UnitID.paragon_stinger || _uid == UnitID.paragon_firemaster || _uid == UnitID.paragon_doomcaster || _uid == UnitID.paragon_deathbringer || _uid == UnitID.paragon_silencer || _uid == UnitID.paragon_guardian || _uid == UnitID.paragon_dreadnaught || _uid == UnitID.paragon_smasher || _uid == UnitID.paragon_suppressor || _uid == UnitID.paragon_striker || _uid == UnitID.paragon_steelknight || _uid == UnitID.paragon_dragonknight || _uid == UnitID.paragon_basher || _uid == UnitID.paragon_executioner || _uid == UnitID.paragon_spartan || _uid == UnitID.paragon_sweeper || _uid == UnitID.paragon_hastati || _uid == UnitID.paragon_gigantes || _uid == UnitID.paragon_colossus || _uid == UnitID.paragon_atlas || _uid == UnitID.paragon_stomper || _uid == UnitID.paragon_piratecaptain || _uid == UnitID.paragon_pirateswordsman || _uid == UnitID.paragon_ninja || _uid == UnitID.paragon_assassin || _uid == UnitID.paragon_windelementalist || _uid == UnitID.paragon_fireelementalist || _uid == UnitID.paragon_waterelementalist || _uid == UnitID.paragon_earthelementalist)
		{
			return CharcterTier.TIER4;
		}
		return CharcterTier.NONE;
	}
	/// <summary>
	/// Depth-first, pre-order search: the object is tested before its children, and the children in
	/// transform order, so a deep match in an early branch wins over a shallower match in a later
	/// one.
	/// </summary>
	public static UnityEngine.GameObject RecursiveFind(UnityEngine.GameObject kObj, string strName)
	{
		if (kObj != null && kObj.name == strName)
		{
			return kObj;
		}
		UnityEngine.Transform component = kObj.GetComponent<UnityEngine.Transform>();
		// Enumerating a Transform yields only its direct children; the recursive call covers
		// deeper levels.
		foreach (UnityEngine.Transform item in component)
		{
			UnityEngine.GameObject gameObject = CommonUtil.RecursiveFind(item.gameObject, strName);
			if (gameObject != null)
			{
				return gameObject;
			}
		}
		// Reached when no object in this subtree has the name, so callers must handle null.
		return null;
	}
	/// <summary>
	/// Treats _serverTime as seconds from the same base as the current server time and returns the
	/// seconds elapsed since it, e.g. ServerTime 1000 and _serverTime 400 give 600; a future
	/// timestamp gives a negative result.
	/// </summary>
	public static double GetSeverTime(long _serverTime)
	{
		string text = _serverTime.ToString();
		// Both time helpers use this same base, so the nine-hour offset cancels out in the
		// difference.
		System.DateTime dateTime = System.DateTime.Parse("1970-01-01 09:00:00");
		System.DateTime d = dateTime.AddSeconds(double.Parse(text));
		return (CommonUtil.GetServerCurrentTime() - d).TotalSeconds;
	}
	public static System.DateTime GetServerCurrentTime()
	{
		System.DateTime dateTime = System.DateTime.Parse("1970-01-01 09:00:00");
		return dateTime.AddSeconds((double)PlayerData.instance.ServerTime);
	}
	/// <summary>
	/// Raises _value by _percent percent and truncates toward zero, e.g. 10 percent of 15 gives 1.1
	/// * 15 = 16.5, returned as 16; a negative percent lowers the value.
	/// </summary>
	public static int PlusPercentCalcurate(int _percent, int _value)
	{
		float num = (float)_percent / 100f + 1f;
		return (int)(num * (float)_value);
	}
	/// <summary>
	/// Same scaling as the int overload but without truncation.
	/// </summary>
	public static float PlusPercentCalcurate(float _percent, float _value)
	{
		float num = _percent / 100f + 1f;
		return num * _value;
	}
	/// <summary>
	/// Uses the absolute percent, so 20 and -20 both give 0.8 times the value; any percent above
	/// 100 makes the factor negative, e.g. 150 gives -0.5.
	/// </summary>
	public static float MinusPercentCalcurate(int _percent, float _value)
	{
		if (_percent == 0)
		{
			return _value;
		}
		float num = (float)System.Math.Abs(_percent) / 100f;
		num = 1f - num;
		return num * _value;
	}
	/// <summary>
	/// Returns index j with probability proportional to kChance[j], e.g. weights [1, 3] give a
	/// total of 4, and a roll up to 1 picks 0 while anything above picks 1.
	/// </summary>
	public static int CalculateProbability(System.Collections.Generic.List<float> kChance)
	{
		float total = 0f;
		foreach (float chance in kChance)
		{
			total += chance;
		}
		float roll = UnityEngine.Random.Range(0f, total);
		float cumulative = 0f;
		for (int j = 0; j < kChance.Count; j++)
		{
			cumulative += kChance[j];
			// A roll equal to a boundary goes to the lower index.
			if (roll <= cumulative)
			{
				return j;
			}
		}
		// Reached for an empty list, where the total and roll are zero and the loop never runs;
		// callers must handle -1.
		global::UnityEngine.Debug.LogError("Not Found Chance");
		return -1;
	}
}
