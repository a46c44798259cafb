public static partial class ClGlobal {
	/// <summary>
	/// Runs one fixed sequence of calls and returns nothing. Each line looks up a unit by its
	/// EUnitID through GetUnitInfo and calls BaseAttackEvt on the result with three arguments: a
	/// quoted name, a float literal and an int. Because the method is private static, only code
	/// inside the ClGlobal partial class can call it. GetUnitInfo is called again on every line
	/// instead of being held in a local, so each line carries its full set of arguments and can be
	/// read, copied or edited on its own.
	/// </summary>
	private static void InitAnimEventBaseAttack() {
		// Base Swordman Group
		GetUnitInfo( EUnitID.C_SWORDSMAN ).BaseAttackEvt( "attack", 0.46f, 0 );
		GetUnitInfo( EUnitID.C_SWORDSMAN ).BaseAttackEvt( "attack2", 0.46f, 0 );
		// C_WARRIOR passes the same two names as the swordsman plus a third, "deadly swing", whose
		// float 0.63 is larger than the 0.46 of its plain names.
		GetUnitInfo( EUnitID.C_WARRIOR ).BaseAttackEvt( "attack", 0.46f, 0 );
		GetUnitInfo( EUnitID.C_WARRIOR ).BaseAttackEvt( "attack2", 0.46f, 0 );
		GetUnitInfo( EUnitID.C_WARRIOR ).BaseAttackEvt( "deadly swing", 0.63f, 0 );
		// The C_Rebel_ ids usually pass fewer names than their C_ counterparts, and sometimes
		// other floats. For example, C_Rebel_WARRIOR passes 0.54 and 0.7 where C_WARRIOR passes
		// 0.46 and 0.63, and it has no "attack2" line. A change to one id's numbers therefore does
		// not carry over to its related ids; each line has to be edited on its own.
		GetUnitInfo( EUnitID.C_Rebel_SWORDSMAN ).BaseAttackEvt( "attack", 0.46f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_WARRIOR ).BaseAttackEvt( "attack", 0.54f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_WARRIOR ).BaseAttackEvt( "deadly swing", 0.7f, 0 );
		GetUnitInfo( EUnitID.M_SWORDSMAN ).BaseAttackEvt( "attack", 0.46f, 0 );
		GetUnitInfo( EUnitID.M_SWORDSMAN ).BaseAttackEvt( "attack2", 0.46f, 0 );
		GetUnitInfo( EUnitID.C_tutorial_SWORDSMAN ).BaseAttackEvt( "attack", 0.46f, 0 );

		// C_DESTROYER and C_Rebel_DESTROYER share 0.41 for "attack", unlike the demolisher and
		// berserker pairs below, where the Rebel float differs.
		GetUnitInfo( EUnitID.C_DESTROYER ).BaseAttackEvt( "attack", 0.41f, 0 );
		GetUnitInfo( EUnitID.C_DESTROYER ).BaseAttackEvt( "attack2", 0.41f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_DESTROYER ).BaseAttackEvt( "attack", 0.41f, 0 );
		GetUnitInfo( EUnitID.C_DEMOLISHER ).BaseAttackEvt( "attack", 0.6f, 0 );
		GetUnitInfo( EUnitID.C_DEMOLISHER ).BaseAttackEvt( "attack2", 0.6f, 0 );
		GetUnitInfo( EUnitID.P_DEMOLISHER ).BaseAttackEvt( "attack", 0.6f, 0 );
		GetUnitInfo( EUnitID.P_DEMOLISHER ).BaseAttackEvt( "attack2", 0.6f, 0 );
		// C_Rebel_DEMOLISHER passes 0.69 where C_DEMOLISHER and P_DEMOLISHER pass 0.6. The same
		// 0.69 appears for C_Rebel_BERSERKER, whose C_ and P_ forms pass 0.43.
		GetUnitInfo( EUnitID.C_Rebel_DEMOLISHER ).BaseAttackEvt( "attack", 0.69f, 0 );
		GetUnitInfo( EUnitID.C_BERSERKER ).BaseAttackEvt( "attack", 0.43f, 0 );
		GetUnitInfo( EUnitID.C_BERSERKER ).BaseAttackEvt( "attack2", 0.43f, 0 );
		GetUnitInfo( EUnitID.P_BERSERKER ).BaseAttackEvt( "attack", 0.43f, 0 );
		GetUnitInfo( EUnitID.P_BERSERKER ).BaseAttackEvt( "attack2", 0.43f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_BERSERKER ).BaseAttackEvt( "attack", 0.69f, 0 );
		// The sword dancer lines pass one name, "sword dance", three times in a row with the int
		// left at 0 and only the float changing: 0.13, then 0.19, then 0.72. Here the name and the
		// int are the same on all three calls, so the float is the only argument that tells them
		// apart. This differs from the "supporting fire" and "shuriken storm" series further down,
		// where the int also steps.
		GetUnitInfo( EUnitID.C_SWORDDANCER ).BaseAttackEvt( "attack", 0.43f, 0 );
		GetUnitInfo( EUnitID.C_SWORDDANCER ).BaseAttackEvt( "attack2", 0.43f, 0 );
		GetUnitInfo( EUnitID.C_SWORDDANCER ).BaseAttackEvt( "deadly swing", 0.63f, 0 );
		GetUnitInfo( EUnitID.C_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.13f, 0 );
		GetUnitInfo( EUnitID.C_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.19f, 0 );
		GetUnitInfo( EUnitID.C_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.72f, 0 );
		// P_SWORDDANCER passes the same six names and floats as C_SWORDDANCER, line for line.
		GetUnitInfo( EUnitID.P_SWORDDANCER ).BaseAttackEvt( "attack", 0.43f, 0 );
		GetUnitInfo( EUnitID.P_SWORDDANCER ).BaseAttackEvt( "attack2", 0.43f, 0 );
		GetUnitInfo( EUnitID.P_SWORDDANCER ).BaseAttackEvt( "deadly swing", 0.63f, 0 );
		GetUnitInfo( EUnitID.P_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.13f, 0 );
		GetUnitInfo( EUnitID.P_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.19f, 0 );
		GetUnitInfo( EUnitID.P_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.72f, 0 );
		// C_Rebel_SWORDDANCER has no "attack2" line but keeps "deadly swing" and all three "sword
		// dance" floats unchanged.
		GetUnitInfo( EUnitID.C_Rebel_SWORDDANCER ).BaseAttackEvt( "attack", 0.43f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SWORDDANCER ).BaseAttackEvt( "deadly swing", 0.63f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.13f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.19f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SWORDDANCER ).BaseAttackEvt( "sword dance", 0.72f, 0 );
		// The sword master passes 0.52 for both plain names and 0.64 for "deadly swing", close to
		// the 0.63 that the warrior and sword dancer pass for that name.
		GetUnitInfo( EUnitID.C_SWORDMASTER ).BaseAttackEvt( "attack", 0.52f, 0 );
		GetUnitInfo( EUnitID.C_SWORDMASTER ).BaseAttackEvt( "attack2", 0.52f, 0 );
		GetUnitInfo( EUnitID.C_SWORDMASTER ).BaseAttackEvt( "deadly swing", 0.64f, 0 );
		GetUnitInfo( EUnitID.P_SWORDMASTER ).BaseAttackEvt( "attack", 0.52f, 0 );
		GetUnitInfo( EUnitID.P_SWORDMASTER ).BaseAttackEvt( "attack2", 0.52f, 0 );
		GetUnitInfo( EUnitID.P_SWORDMASTER ).BaseAttackEvt( "deadly swing", 0.64f, 0 );
		// C_Bandit_SWORDSMAN has a single line with 0.56, a float not used by any other id in this
		// group.
		GetUnitInfo( EUnitID.C_Bandit_SWORDSMAN ).BaseAttackEvt( "attack", 0.56f, 0 );


		// Floats in this ranged group go above 1, such as 1.18 here. Across the whole method the
		// floats run from 0.1 up to 5.33, so nothing here keeps the value below 1.
		GetUnitInfo( EUnitID.C_ARCHER ).BaseAttackEvt( "attack", 1.18f, 0 );
		GetUnitInfo( EUnitID.M_ARCHER ).BaseAttackEvt( "attack", 1.18f, 0 );
		GetUnitInfo( EUnitID.C_tutorial_ARCHER ).BaseAttackEvt( "attack", 1.18f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_ARCHER ).BaseAttackEvt( "attack", 1.18f, 0 );
		// 1f is the float 1.0. It is written with the suffix in the same way as the decimal
		// values.
		GetUnitInfo( EUnitID.C_ARCSHOOTER ).BaseAttackEvt( "attack", 1f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_ARCSHOOTER ).BaseAttackEvt( "attack", 1f, 0 );
		// C_DRILLSHOOTER passes 0.67 while C_Rebel_DRILLSHOOTER passes 0.99. The interceptor lines
		// below have the same 0.67 and 0.99 split between their C_ and Rebel forms.
		GetUnitInfo( EUnitID.C_DRILLSHOOTER ).BaseAttackEvt( "attack", 0.67f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_DRILLSHOOTER ).BaseAttackEvt( "attack", 0.99f, 0 );
		GetUnitInfo( EUnitID.C_AUGERSHOOTER ).BaseAttackEvt( "attack", 0.96f, 0 );
		GetUnitInfo( EUnitID.P_AUGERSHOOTER ).BaseAttackEvt( "attack", 0.96f, 0 );
		// C_Rebel_AUGERSHOOTER passes 1.03 instead of the 0.96 used by the C_ and P_ forms.
		GetUnitInfo( EUnitID.C_Rebel_AUGERSHOOTER ).BaseAttackEvt( "attack", 1.03f, 0 );
		GetUnitInfo( EUnitID.C_INTERCEPTOR ).BaseAttackEvt( "attack", 0.67f, 0 );
		// Five "supporting fire" lines follow, in which both the float and the int step together.
		// The float starts at 0.55 and rises by 0.1 per line, and the int starts at 100 and rises
		// by 1. So the entry with int 102 is the third line, with float 0.55 + 2 × 0.1 = 0.75, and
		// int 104 pairs with 0.95. When a step is added, removed or moved, both columns have to be
		// kept in the same order.
		GetUnitInfo( EUnitID.C_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.55f, 100 );
		GetUnitInfo( EUnitID.C_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.65f, 101 );
		GetUnitInfo( EUnitID.C_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.75f, 102 );
		GetUnitInfo( EUnitID.C_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.85f, 103 );
		GetUnitInfo( EUnitID.C_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.95f, 104 );
		// P_INTERCEPTOR repeats all six C_INTERCEPTOR lines, with the same floats and ints.
		GetUnitInfo( EUnitID.P_INTERCEPTOR ).BaseAttackEvt( "attack", 0.67f, 0 );
		GetUnitInfo( EUnitID.P_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.55f, 100 );
		GetUnitInfo( EUnitID.P_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.65f, 101 );
		GetUnitInfo( EUnitID.P_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.75f, 102 );
		GetUnitInfo( EUnitID.P_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.85f, 103 );
		GetUnitInfo( EUnitID.P_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.95f, 104 );
		// C_Rebel_INTERCEPTOR keeps the same five-step series, 0.55 to 0.95 with ints 100 to 104.
		// Only its plain "attack" float differs: 0.99 instead of 0.67.
		GetUnitInfo( EUnitID.C_Rebel_INTERCEPTOR ).BaseAttackEvt( "attack", 0.99f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.55f, 100 );
		GetUnitInfo( EUnitID.C_Rebel_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.65f, 101 );
		GetUnitInfo( EUnitID.C_Rebel_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.75f, 102 );
		GetUnitInfo( EUnitID.C_Rebel_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.85f, 103 );
		GetUnitInfo( EUnitID.C_Rebel_INTERCEPTOR ).BaseAttackEvt( "supporting fire", 0.95f, 104 );
		// The C_, P_ and Rebel stinger ids all pass 1.15, and the three hawkeye ids all pass 1.16.
		GetUnitInfo( EUnitID.C_STINGER ).BaseAttackEvt( "attack", 1.15f, 0 );
		GetUnitInfo( EUnitID.P_STINGER ).BaseAttackEvt( "attack", 1.15f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_STINGER ).BaseAttackEvt( "attack", 1.15f, 0 );
		GetUnitInfo( EUnitID.C_HAWKEYE ).BaseAttackEvt( "attack", 1.16f, 0 );
		// "sniping" is the only non-zero-int name for the hawkeye ids, and it uses 100. In this
		// file, 100 is also the first int of the "supporting fire" series.
		GetUnitInfo( EUnitID.C_HAWKEYE ).BaseAttackEvt( "sniping", 0.7f, 100 );
		GetUnitInfo( EUnitID.P_HAWKEYE ).BaseAttackEvt( "attack", 1.16f, 0 );
		GetUnitInfo( EUnitID.P_HAWKEYE ).BaseAttackEvt( "sniping", 0.7f, 100 );
		GetUnitInfo( EUnitID.C_Rebel_HAWKEYE ).BaseAttackEvt( "attack", 1.16f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_HAWKEYE ).BaseAttackEvt( "sniping", 0.7f, 100 );


		// The plain mage ids share 1.75. The variants differ: 1.6 for C_BLACKMAGE and 1.43 for
		// C_Rebel_BLACKMAGE.
		GetUnitInfo( EUnitID.C_MAGE ).BaseAttackEvt( "attack", 1.75f, 0 );
		GetUnitInfo( EUnitID.M_MAGE ).BaseAttackEvt( "attack", 1.75f, 0 );
		GetUnitInfo( EUnitID.C_tutorial_MAGE ).BaseAttackEvt( "attack", 1.75f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_MAGE ).BaseAttackEvt( "attack", 1.75f, 0 );
		GetUnitInfo( EUnitID.C_BLACKMAGE ).BaseAttackEvt( "attack", 1.6f, 0 );
		// The fire mage passes 2.46, and the fire master below passes 3.47, each the same across
		// its C_, P_ and Rebel lines.
		GetUnitInfo( EUnitID.C_FIREMAGE ).BaseAttackEvt( "attack", 2.46f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_FIREMAGE ).BaseAttackEvt( "attack", 2.46f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_BLACKMAGE ).BaseAttackEvt( "attack", 1.43f, 0 );
		GetUnitInfo( EUnitID.C_FIREMASTER ).BaseAttackEvt( "attack", 3.47f, 0 );
		GetUnitInfo( EUnitID.P_FIREMASTER ).BaseAttackEvt( "attack", 3.47f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_FIREMASTER ).BaseAttackEvt( "attack", 3.47f, 0 );
		// C_SILENCER passes a second name, "silence", with int 0. A name other than "attack" can
		// therefore still take 0, so a zero int does not mark a line as the plain attack.
		GetUnitInfo( EUnitID.C_SILENCER ).BaseAttackEvt( "attack", 1.66f, 0 );
		GetUnitInfo( EUnitID.C_SILENCER ).BaseAttackEvt( "silence", 0.45f, 0 );
		GetUnitInfo( EUnitID.P_SILENCER ).BaseAttackEvt( "attack", 1.66f, 0 );
		GetUnitInfo( EUnitID.P_SILENCER ).BaseAttackEvt( "silence", 0.45f, 0 );
		// C_Rebel_SILENCER passes 1.43 for "attack" rather than 1.66, but the same 0.45 for
		// "silence".
		GetUnitInfo( EUnitID.C_Rebel_SILENCER ).BaseAttackEvt( "attack", 1.43f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SILENCER ).BaseAttackEvt( "silence", 0.45f, 0 );
		// 5.33 for the doomcaster ids is the largest float passed anywhere in this method.
		GetUnitInfo( EUnitID.C_DOOMCASTER ).BaseAttackEvt( "attack", 5.33f, 0 );
		GetUnitInfo( EUnitID.P_DOOMCASTER ).BaseAttackEvt( "attack", 5.33f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_DOOMCASTER ).BaseAttackEvt( "attack", 5.33f, 0 );
		GetUnitInfo( EUnitID.C_DEATHBRINGER ).BaseAttackEvt( "attack", 2.42f, 0 );
		GetUnitInfo( EUnitID.P_DEATHBRINGER ).BaseAttackEvt( "attack", 2.42f, 0 );


		// The knight group starts with small floats, 0.12 and 0.2. These are much lower than the
		// ranged and mage values above.
		GetUnitInfo( EUnitID.C_KNIGHT ).BaseAttackEvt( "attack", 0.12f, 0 );
		GetUnitInfo( EUnitID.M_KNIGHT ).BaseAttackEvt( "attack", 0.12f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_KNIGHT ).BaseAttackEvt( "attack", 0.12f, 0 );
		GetUnitInfo( EUnitID.C_LANCER ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_LANCEER ).BaseAttackEvt( "attack", 0.2f, 0 );
		// C_Rebel_DRAGONKNIGHT passes 0.12 and sits among the knight ids. C_DRAGONKNIGHT and
		// P_DRAGONKNIGHT, further down, pass 0.2.
		GetUnitInfo( EUnitID.C_Rebel_DRAGONKNIGHT ).BaseAttackEvt( "attack", 0.12f, 0 );
		GetUnitInfo( EUnitID.C_STEELKNIGHT ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.P_STEELKNIGHT ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_STRIKER ).BaseAttackEvt( "attack", 0.2f, 0 );
		// The striker passes the name "attack" twice, first with int 0 and float 0.2, then with
		// int 1 and float 0.64. It is the only place in this method where one name appears with
		// two different ints, and the only use of int 1.
		GetUnitInfo( EUnitID.C_STRIKER ).BaseAttackEvt( "attack", 0.64f, 1 );
		GetUnitInfo( EUnitID.P_STRIKER ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.P_STRIKER ).BaseAttackEvt( "attack", 0.64f, 1 );
		GetUnitInfo( EUnitID.C_ASSAULTKNIGHT ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_ASSAULTKNIGHT ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_DRAGONKNIGHT ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.P_DRAGONKNIGHT ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_BASHER ).BaseAttackEvt( "attack", 0.2f, 0 );
		// The basher ids each add "knockback" at 0.52 with int 0 after their 0.2 "attack". All
		// three variants pass identical values.
		GetUnitInfo( EUnitID.C_BASHER ).BaseAttackEvt( "knockback", 0.52f, 0 );
		GetUnitInfo( EUnitID.P_BASHER ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.P_BASHER ).BaseAttackEvt( "knockback", 0.52f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_BASHER ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_BASHER ).BaseAttackEvt( "knockback", 0.52f, 0 );
		// The defender ids share 0.59. C_tutorial_DEFENDER and C_Rebel_DEFENDER pass only
		// "attack", not "attack2".
		GetUnitInfo( EUnitID.C_DEFENDER ).BaseAttackEvt( "attack", 0.59f, 0 );
		GetUnitInfo( EUnitID.C_DEFENDER ).BaseAttackEvt( "attack2", 0.59f, 0 );
		GetUnitInfo( EUnitID.M_DEFENDER ).BaseAttackEvt( "attack", 0.59f, 0 );
		GetUnitInfo( EUnitID.M_DEFENDER ).BaseAttackEvt( "attack2", 0.59f, 0 );
		GetUnitInfo( EUnitID.C_tutorial_DEFENDER ).BaseAttackEvt( "attack", 0.59f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_DEFENDER ).BaseAttackEvt( "attack", 0.59f, 0 );
		GetUnitInfo( EUnitID.C_PROTECTOR ).BaseAttackEvt( "attack", 0.64f, 0 );
		GetUnitInfo( EUnitID.C_PROTECTOR ).BaseAttackEvt( "attack2", 0.64f, 0 );
		// C_Rebel_PROTECTOR passes 0.3, less than half of the 0.64 passed by C_PROTECTOR.
		GetUnitInfo( EUnitID.C_Rebel_PROTECTOR ).BaseAttackEvt( "attack", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_DREADNAUGHT ).BaseAttackEvt( "attack", 0.62f, 0 );
		GetUnitInfo( EUnitID.C_DREADNAUGHT ).BaseAttackEvt( "attack2", 0.62f, 0 );
		GetUnitInfo( EUnitID.C_GUARDIAN ).BaseAttackEvt( "attack", 0.62f, 0 );
		GetUnitInfo( EUnitID.C_GUARDIAN ).BaseAttackEvt( "attack2", 0.62f, 0 );
		GetUnitInfo( EUnitID.P_DREADNAUGHT ).BaseAttackEvt( "attack", 0.62f, 0 );
		GetUnitInfo( EUnitID.P_DREADNAUGHT ).BaseAttackEvt( "attack2", 0.62f, 0 );
		GetUnitInfo( EUnitID.P_GUARDIAN ).BaseAttackEvt( "attack", 0.62f, 0 );
		GetUnitInfo( EUnitID.P_GUARDIAN ).BaseAttackEvt( "attack2", 0.62f, 0 );
		// C_Rebel_PALADIN passes 0.59 where C_PALADIN passes 0.6.
		GetUnitInfo( EUnitID.C_PALADIN ).BaseAttackEvt( "attack", 0.6f, 0 );
		GetUnitInfo( EUnitID.C_PALADIN ).BaseAttackEvt( "attack2", 0.6f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_PALADIN ).BaseAttackEvt( "attack", 0.59f, 0 );
		GetUnitInfo( EUnitID.C_SUPPRESSOR ).BaseAttackEvt( "attack", 0.36f, 0 );
		// "shield dash" is placed between "attack" and "attack2" for the C_ and P_ suppressor, and
		// it uses int 100 with float 0.2.
		GetUnitInfo( EUnitID.C_SUPPRESSOR ).BaseAttackEvt( "shield dash", 0.2f, 100 );
		GetUnitInfo( EUnitID.C_SUPPRESSOR ).BaseAttackEvt( "attack2", 0.36f, 0 );
		GetUnitInfo( EUnitID.P_SUPPRESSOR ).BaseAttackEvt( "attack", 0.36f, 0 );
		GetUnitInfo( EUnitID.P_SUPPRESSOR ).BaseAttackEvt( "shield dash", 0.2f, 100 );
		GetUnitInfo( EUnitID.P_SUPPRESSOR ).BaseAttackEvt( "attack2", 0.36f, 0 );
		// C_Rebel_SUPPRESSOR passes 0.3 for "attack", keeps "shield dash" at 0.2 with int 100, and
		// has no "attack2".
		GetUnitInfo( EUnitID.C_Rebel_SUPPRESSOR ).BaseAttackEvt( "attack", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SUPPRESSOR ).BaseAttackEvt( "shield dash", 0.2f, 100 );
		GetUnitInfo( EUnitID.C_SMASHER ).BaseAttackEvt( "attack", 0.55f, 0 );
		GetUnitInfo( EUnitID.C_SMASHER ).BaseAttackEvt( "attack2", 0.55f, 0 );
		GetUnitInfo( EUnitID.P_SMASHER ).BaseAttackEvt( "attack", 0.55f, 0 );
		GetUnitInfo( EUnitID.P_SMASHER ).BaseAttackEvt( "attack2", 0.55f, 0 );
		// C_Rebel_SMASHER passes 0.56, one hundredth above the 0.55 of the C_ and P_ smasher.
		GetUnitInfo( EUnitID.C_Rebel_SMASHER ).BaseAttackEvt( "attack", 0.56f, 0 );


		GetUnitInfo( EUnitID.C_SPEARMAN ).BaseAttackEvt( "attack", 0.59f, 0 );
		GetUnitInfo( EUnitID.M_SPEARMAN ).BaseAttackEvt( "attack", 0.59f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SPEARMAN ).BaseAttackEvt( "attack", 0.59f, 0 );
		// For the hastati ids, "throwing" comes first with 0.1, one of the smallest floats in the
		// method, ahead of "attack" and "attack2" at 0.53.
		GetUnitInfo( EUnitID.C_HASTATI ).BaseAttackEvt( "throwing", 0.1f, 0 );
		GetUnitInfo( EUnitID.C_HASTATI ).BaseAttackEvt( "attack", 0.53f, 0 );
		GetUnitInfo( EUnitID.C_HASTATI ).BaseAttackEvt( "attack2", 0.53f, 0 );
		GetUnitInfo( EUnitID.P_HASTATI ).BaseAttackEvt( "throwing", 0.1f, 0 );
		GetUnitInfo( EUnitID.P_HASTATI ).BaseAttackEvt( "attack", 0.53f, 0 );
		GetUnitInfo( EUnitID.P_HASTATI ).BaseAttackEvt( "attack2", 0.53f, 0 );
		// C_JAVELINTHROWER passes a single "attack" at 1f, which is high compared with the other
		// ids in this spear group.
		GetUnitInfo( EUnitID.C_JAVELINTHROWER ).BaseAttackEvt( "attack", 1f, 0 );
		GetUnitInfo( EUnitID.C_LONGSPEARMAN ).BaseAttackEvt( "attack", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_LONGSPEARMAN ).BaseAttackEvt( "attack", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_SPARTAN ).BaseAttackEvt( "attack", 0.27f, 0 );
		GetUnitInfo( EUnitID.P_SPARTAN ).BaseAttackEvt( "attack", 0.27f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SPARTAN ).BaseAttackEvt( "attack", 0.27f, 0 );
		// The sweeper ids pass 2.12, well above the others in this group.
		GetUnitInfo( EUnitID.C_SWEEPER ).BaseAttackEvt( "attack", 2.12f, 0 );
		GetUnitInfo( EUnitID.P_SWEEPER ).BaseAttackEvt( "attack", 2.12f, 0 );
		GetUnitInfo( EUnitID.C_EXECUTIONER ).BaseAttackEvt( "attack", 0.23f, 0 );
		GetUnitInfo( EUnitID.C_EXECUTIONER ).BaseAttackEvt( "attack2", 0.23f, 0 );
		// "power swing" uses int 100 with float 0.45 for the C_ and P_ executioner. The
		// C_Rebel_EXECUTIONER line keeps these values but drops "attack2" and passes 0.19 for
		// "attack".
		GetUnitInfo( EUnitID.C_EXECUTIONER ).BaseAttackEvt( "power swing", 0.45f, 100 );
		GetUnitInfo( EUnitID.P_EXECUTIONER ).BaseAttackEvt( "attack", 0.23f, 0 );
		GetUnitInfo( EUnitID.P_EXECUTIONER ).BaseAttackEvt( "attack2", 0.23f, 0 );
		GetUnitInfo( EUnitID.P_EXECUTIONER ).BaseAttackEvt( "power swing", 0.45f, 100 );
		GetUnitInfo( EUnitID.C_Rebel_EXECUTIONER ).BaseAttackEvt( "attack", 0.19f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_EXECUTIONER ).BaseAttackEvt( "power swing", 0.45f, 100 );
		// C_tutorial_SPEARMAN sits at the end of the group and passes 0.68, not the 0.59 of
		// C_SPEARMAN, M_SPEARMAN and C_Rebel_SPEARMAN.
		GetUnitInfo( EUnitID.C_tutorial_SPEARMAN ).BaseAttackEvt( "attack", 0.68f, 0 );


		GetUnitInfo( EUnitID.C_GOLIATH ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_GOLIATH ).BaseAttackEvt( "attack2", 0.66f, 0 );
		GetUnitInfo( EUnitID.M_GOLIATH ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.M_GOLIATH ).BaseAttackEvt( "attack2", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_GOLIATH ).BaseAttackEvt( "attack", 0.66f, 0 );
		// C_Rebel_CYCLOPS passes 0.96 where the C_ cyclops passes 0.69. C_Rebel_GIGANTES passes
		// the same 0.96 below.
		GetUnitInfo( EUnitID.C_CYCLOPS ).BaseAttackEvt( "attack", 0.69f, 0 );
		GetUnitInfo( EUnitID.C_CYCLOPS ).BaseAttackEvt( "attack2", 0.69f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_CYCLOPS ).BaseAttackEvt( "attack", 0.96f, 0 );
		// Gigantes is the only unit in this method whose "attack" and "attack2" floats differ,
		// 0.94 and 0.6. Everywhere else the two names share one value.
		GetUnitInfo( EUnitID.C_GIGANTES ).BaseAttackEvt( "attack", 0.94f, 0 );
		GetUnitInfo( EUnitID.C_GIGANTES ).BaseAttackEvt( "attack2", 0.6f, 0 );
		GetUnitInfo( EUnitID.P_GIGANTES ).BaseAttackEvt( "attack", 0.94f, 0 );
		GetUnitInfo( EUnitID.P_GIGANTES ).BaseAttackEvt( "attack2", 0.6f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_GIGANTES ).BaseAttackEvt( "attack", 0.96f, 0 );
		// The titian and atlas ids, in every variant present, pass 0.66, the same as the goliath
		// ids.
		GetUnitInfo( EUnitID.C_TITIAN ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_TITIAN ).BaseAttackEvt( "attack2", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_TITIAN ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_ATLAS ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_ATLAS ).BaseAttackEvt( "attack2", 0.66f, 0 );
		GetUnitInfo( EUnitID.P_ATLAS ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.P_ATLAS ).BaseAttackEvt( "attack2", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_ATLAS ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_COLOSSUS ).BaseAttackEvt( "attack", 0.79f, 0 );
		GetUnitInfo( EUnitID.C_COLOSSUS ).BaseAttackEvt( "attack2", 0.79f, 0 );
		// "giant swing" is passed with 0.4, lower than the 0.79 of the colossus's plain names.
		// C_Rebel_COLOSSUS keeps both values but has no "attack2".
		GetUnitInfo( EUnitID.C_COLOSSUS ).BaseAttackEvt( "giant swing", 0.4f, 0 );
		GetUnitInfo( EUnitID.P_COLOSSUS ).BaseAttackEvt( "attack", 0.79f, 0 );
		GetUnitInfo( EUnitID.P_COLOSSUS ).BaseAttackEvt( "attack2", 0.79f, 0 );
		GetUnitInfo( EUnitID.P_COLOSSUS ).BaseAttackEvt( "giant swing", 0.4f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_COLOSSUS ).BaseAttackEvt( "attack", 0.79f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_COLOSSUS ).BaseAttackEvt( "giant swing", 0.4f, 0 );
		GetUnitInfo( EUnitID.C_STOMPER ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.C_STOMPER ).BaseAttackEvt( "attack2", 0.66f, 0 );
		// "earthquake" is 0.5 for the C_ and P_ stomper. C_Rebel_STOMPER passes 0.57 and 0.53,
		// exactly the pair used later by C_Dungeon_Boss_3.
		GetUnitInfo( EUnitID.C_STOMPER ).BaseAttackEvt( "earthquake", 0.5f, 0 );
		GetUnitInfo( EUnitID.P_STOMPER ).BaseAttackEvt( "attack", 0.66f, 0 );
		GetUnitInfo( EUnitID.P_STOMPER ).BaseAttackEvt( "attack2", 0.66f, 0 );
		GetUnitInfo( EUnitID.P_STOMPER ).BaseAttackEvt( "earthquake", 0.5f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_STOMPER ).BaseAttackEvt( "attack", 0.57f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_STOMPER ).BaseAttackEvt( "earthquake", 0.53f, 0 );


		// The rogue ids share 0.41. C_Rebel_ROGUE passes only "attack".
		GetUnitInfo( EUnitID.C_ROGUE ).BaseAttackEvt( "attack", 0.41f, 0 );
		GetUnitInfo( EUnitID.C_ROGUE ).BaseAttackEvt( "attack2", 0.41f, 0 );
		GetUnitInfo( EUnitID.M_ROGUE ).BaseAttackEvt( "attack", 0.41f, 0 );
		GetUnitInfo( EUnitID.M_ROGUE ).BaseAttackEvt( "attack2", 0.41f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_ROGUE ).BaseAttackEvt( "attack", 0.41f, 0 );
		// The ninja lines combine several int bands in one unit: 0 for the plain names, 100 for
		// "attack stealth", 200 for "stealth", and 300 to 305 for six "shuriken storm" lines. Each
		// storm step adds 0.03 to the float and 1 to the int, so int 303 pairs with 0.23 + 3 ×
		// 0.03 = 0.32, and 305 pairs with 0.38.
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "attack2", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "attack stealth", 0.2f, 100 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "stealth", 0.28f, 200 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "shuriken storm", 0.23f, 300 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "shuriken storm", 0.26f, 301 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "shuriken storm", 0.29f, 302 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "shuriken storm", 0.32f, 303 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "shuriken storm", 0.35f, 304 );
		GetUnitInfo( EUnitID.C_NINJA ).BaseAttackEvt( "shuriken storm", 0.38f, 305 );
		// P_NINJA passes the same ten names, floats and ints as C_NINJA, in the same order.
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "attack2", 0.2f, 0 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "attack stealth", 0.2f, 100 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "stealth", 0.28f, 200 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "shuriken storm", 0.23f, 300 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "shuriken storm", 0.26f, 301 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "shuriken storm", 0.29f, 302 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "shuriken storm", 0.32f, 303 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "shuriken storm", 0.35f, 304 );
		GetUnitInfo( EUnitID.P_NINJA ).BaseAttackEvt( "shuriken storm", 0.38f, 305 );
		// C_Rebel_NINJA has no "attack stealth" line with int 100. It keeps "stealth" at 200 and
		// the full storm series from 300 to 305.
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "attack2", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "stealth", 0.28f, 200 );
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "shuriken storm", 0.23f, 300 );
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "shuriken storm", 0.26f, 301 );
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "shuriken storm", 0.29f, 302 );
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "shuriken storm", 0.32f, 303 );
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "shuriken storm", 0.35f, 304 );
		GetUnitInfo( EUnitID.C_Rebel_NINJA ).BaseAttackEvt( "shuriken storm", 0.38f, 305 );
		// C_SHADOW passes the first four ninja lines with the same values but no "shuriken storm".
		// C_Rebel_SHADOW keeps only "attack" and "stealth".
		GetUnitInfo( EUnitID.C_SHADOW ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_SHADOW ).BaseAttackEvt( "attack2", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_SHADOW ).BaseAttackEvt( "attack stealth", 0.2f, 100 );
		GetUnitInfo( EUnitID.C_SHADOW ).BaseAttackEvt( "stealth", 0.28f, 200 );
		GetUnitInfo( EUnitID.C_Rebel_SHADOW ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_SHADOW ).BaseAttackEvt( "stealth", 0.28f, 200 );
		// The assassin ids reuse int 100 for a different name, "mage killer" at 0.1, and keep
		// "stealth" at 200 with 0.28, as the ninja and shadow lines do.
		GetUnitInfo( EUnitID.C_ASSASSIN ).BaseAttackEvt( "attack", 0.24f, 0 );
		GetUnitInfo( EUnitID.C_ASSASSIN ).BaseAttackEvt( "attack2", 0.24f, 0 );
		GetUnitInfo( EUnitID.C_ASSASSIN ).BaseAttackEvt( "mage killer", 0.1f, 100 );
		GetUnitInfo( EUnitID.C_ASSASSIN ).BaseAttackEvt( "stealth", 0.28f, 200 );
		GetUnitInfo( EUnitID.P_ASSASSIN ).BaseAttackEvt( "attack", 0.24f, 0 );
		GetUnitInfo( EUnitID.P_ASSASSIN ).BaseAttackEvt( "attack2", 0.24f, 0 );
		GetUnitInfo( EUnitID.P_ASSASSIN ).BaseAttackEvt( "mage killer", 0.1f, 100 );
		GetUnitInfo( EUnitID.P_ASSASSIN ).BaseAttackEvt( "stealth", 0.28f, 200 );
		// C_Rebel_ASSASSIN passes 0.2 for "attack" instead of 0.24, and it has no "attack2".
		GetUnitInfo( EUnitID.C_Rebel_ASSASSIN ).BaseAttackEvt( "attack", 0.2f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_ASSASSIN ).BaseAttackEvt( "mage killer", 0.1f, 100 );
		GetUnitInfo( EUnitID.C_Rebel_ASSASSIN ).BaseAttackEvt( "stealth", 0.28f, 200 );


		// C_Rebel_PIRATE passes 0.55 where C_PIRATE passes 0.31.
		GetUnitInfo( EUnitID.C_PIRATE ).BaseAttackEvt( "attack", 0.31f, 0 );
		GetUnitInfo( EUnitID.C_PIRATE ).BaseAttackEvt( "attack2", 0.31f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_PIRATE ).BaseAttackEvt( "attack", 0.55f, 0 );
		GetUnitInfo( EUnitID.C_PIRATESWORDSMAN ).BaseAttackEvt( "attack", 0.16f, 0 );
		GetUnitInfo( EUnitID.C_PIRATESWORDSMAN ).BaseAttackEvt( "attack2", 0.16f, 0 );
		// As with "sword dance", "triple stabs" appears three times with int 0, and only the float
		// changes: 0.33, 0.47 and 0.79.
		GetUnitInfo( EUnitID.C_PIRATESWORDSMAN ).BaseAttackEvt( "triple stabs", 0.33f, 0 );
		GetUnitInfo( EUnitID.C_PIRATESWORDSMAN ).BaseAttackEvt( "triple stabs", 0.47f, 0 );
		GetUnitInfo( EUnitID.C_PIRATESWORDSMAN ).BaseAttackEvt( "triple stabs", 0.79f, 0 );
		GetUnitInfo( EUnitID.P_PIRATESWORDSMAN ).BaseAttackEvt( "attack", 0.16f, 0 );
		GetUnitInfo( EUnitID.P_PIRATESWORDSMAN ).BaseAttackEvt( "attack2", 0.16f, 0 );
		GetUnitInfo( EUnitID.P_PIRATESWORDSMAN ).BaseAttackEvt( "triple stabs", 0.33f, 0 );
		GetUnitInfo( EUnitID.P_PIRATESWORDSMAN ).BaseAttackEvt( "triple stabs", 0.47f, 0 );
		GetUnitInfo( EUnitID.P_PIRATESWORDSMAN ).BaseAttackEvt( "triple stabs", 0.79f, 0 );
		GetUnitInfo( EUnitID.C_PIRATECAPTAIN ).BaseAttackEvt( "attack", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_PIRATECAPTAIN ).BaseAttackEvt( "attack2", 0.3f, 0 );
		// "pistol" is passed at 0.5 with int 0 by every pirate captain id, including the Rebel
		// one, which has no "attack2".
		GetUnitInfo( EUnitID.C_PIRATECAPTAIN ).BaseAttackEvt( "pistol", 0.5f, 0 );
		GetUnitInfo( EUnitID.P_PIRATECAPTAIN ).BaseAttackEvt( "attack", 0.3f, 0 );
		GetUnitInfo( EUnitID.P_PIRATECAPTAIN ).BaseAttackEvt( "attack2", 0.3f, 0 );
		GetUnitInfo( EUnitID.P_PIRATECAPTAIN ).BaseAttackEvt( "pistol", 0.5f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_PIRATECAPTAIN ).BaseAttackEvt( "attack", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_PIRATECAPTAIN ).BaseAttackEvt( "pistol", 0.5f, 0 );


		// The elementalist ids pass no "attack" line at all, only one named ability each. A unit
		// can therefore have its only call in this method under a name other than "attack".
		GetUnitInfo( EUnitID.C_FIREELEMENTALIST ).BaseAttackEvt( "ignition", 1.75f, 0 );
		GetUnitInfo( EUnitID.C_WATERELEMENTALIST ).BaseAttackEvt( "water shield", 0.7f, 0 );
		GetUnitInfo( EUnitID.C_WINDELEMENTALIST ).BaseAttackEvt( "hurricane", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_EARTHELEMENTALIST ).BaseAttackEvt( "earth protection", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_Rebel_FIREELEMENTALIST ).BaseAttackEvt( "ignition", 1.75f, 0 );
		GetUnitInfo( EUnitID.P_FIREELEMENTALIST ).BaseAttackEvt( "ignition", 1.75f, 0 );
		GetUnitInfo( EUnitID.P_WATERELEMENTALIST ).BaseAttackEvt( "water shield", 0.7f, 0 );
		GetUnitInfo( EUnitID.P_WINDELEMENTALIST ).BaseAttackEvt( "hurricane", 0.3f, 0 );
		GetUnitInfo( EUnitID.P_EARTHELEMENTALIST ).BaseAttackEvt( "earth protection", 0.3f, 0 );
		// The boss, dungeon boss and summon ids each appear in only one variant, with no P_ or
		// Rebel form alongside them in this method.
		GetUnitInfo( EUnitID.C_Act_Boss_1 ).BaseAttackEvt( "attack", 2.62f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_2 ).BaseAttackEvt( "attack", 1.39f, 0 );
		// "thunder" uses int 100 here but int 0 for C_Act_Boss_7 below. An int is tied to the unit
		// and name together, not to the name alone.
		GetUnitInfo( EUnitID.C_Act_Boss_2 ).BaseAttackEvt( "thunder", 1.5f, 100 );
		GetUnitInfo( EUnitID.C_Act_Boss_3 ).BaseAttackEvt( "attack", 1.13f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_3 ).BaseAttackEvt( "sand storm", 0.89f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_4 ).BaseAttackEvt( "attack", 0.89f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_4 ).BaseAttackEvt( "poison field", 0.79f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_5 ).BaseAttackEvt( "attack", 1.11f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_5 ).BaseAttackEvt( "water pillar", 1.71f, 0 );
		// "water shield" is 0.3 for C_Act_Boss_5 but 0.7 for the water elementalist ids. Floats
		// likewise belong to a unit and name pair.
		GetUnitInfo( EUnitID.C_Act_Boss_5 ).BaseAttackEvt( "water shield", 0.3f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_6 ).BaseAttackEvt( "attack", 1f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_6 ).BaseAttackEvt( "gravity field", 0.37f, 0 );
		// "zero hour" at 1.43 follows "gravity field" at 0.37 for C_Act_Boss_6. Both use int 0.
		GetUnitInfo( EUnitID.C_Act_Boss_6 ).BaseAttackEvt( "zero hour", 1.43f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_7 ).BaseAttackEvt( "attack", 0.8f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_7 ).BaseAttackEvt( "meteo strike", 0.96f, 0 );
		GetUnitInfo( EUnitID.C_Act_Boss_7 ).BaseAttackEvt( "thunder", 0.55f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_1 ).BaseAttackEvt( "attack", 0.97f, 0 );
		// C_Dungeon_Boss_2 passes 0.9 and 0.93. All three summon ids at the end repeat exactly
		// these two lines.
		GetUnitInfo( EUnitID.C_Dungeon_Boss_2 ).BaseAttackEvt( "attack", 0.9f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_2 ).BaseAttackEvt( "water pillar", 0.93f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_3 ).BaseAttackEvt( "attack", 0.57f, 0 );
		// C_Dungeon_Boss_3 passes the same "attack" 0.57 and "earthquake" 0.53 as C_Rebel_STOMPER.
		GetUnitInfo( EUnitID.C_Dungeon_Boss_3 ).BaseAttackEvt( "earthquake", 0.53f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_4 ).BaseAttackEvt( "attack", 0.35f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_4 ).BaseAttackEvt( "gun fire", 0.33f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_5 ).BaseAttackEvt( "attack", 0.93f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_6 ).BaseAttackEvt( "attack", 1.05f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_6 ).BaseAttackEvt( "blizzard", 1.41f, 0 );
		GetUnitInfo( EUnitID.C_Dungeon_Boss_7 ).BaseAttackEvt( "attack", 0.78f, 0 );
		// "resurrection" at 1.45 is the second-largest float passed by the dungeon bosses, after
		// "blizzard" at 1.41 and 1.45.
		GetUnitInfo( EUnitID.C_Dungeon_Boss_7 ).BaseAttackEvt( "resurrection", 1.45f, 0 );
		// C_Summon_Xuelong, C_Summon_Druk and C_Summon_Ignis each pass "attack" 0.9 and "water
		// pillar" 0.93, copying C_Dungeon_Boss_2. A change to one of these four ids is not
		// reflected in the others, because each line is separate.
		GetUnitInfo( EUnitID.C_Summon_Xuelong ).BaseAttackEvt( "attack", 0.9f, 0 );
		GetUnitInfo( EUnitID.C_Summon_Xuelong ).BaseAttackEvt( "water pillar", 0.93f, 0 );
		GetUnitInfo( EUnitID.C_Summon_Druk ).BaseAttackEvt( "attack", 0.9f, 0 );
		GetUnitInfo( EUnitID.C_Summon_Druk ).BaseAttackEvt( "water pillar", 0.93f, 0 );
		GetUnitInfo( EUnitID.C_Summon_Ignis ).BaseAttackEvt( "attack", 0.9f, 0 );
		GetUnitInfo( EUnitID.C_Summon_Ignis ).BaseAttackEvt( "water pillar", 0.93f, 0 );
	}
}
