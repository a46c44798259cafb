/*
 * Fills in per-unit animation data at setup. For each unit ID, GetUnitInfo fetches that unit's
 * info object, and AnimEndEvt records an entry on it under an animation clip name, with a float
 * and an int. The method is one flat list of such calls, grouped by unit family. The Korean
 * headers read warrior, archer, magic, cavalry, shield, spear and giant, followed by bosses and
 * elements. The C_, M_, P_, tutorial and Rebel variants of a family mostly sit next to each other.
 * Every argument is a literal, so a value shared by several variants has to be edited on each of
 * their lines.
 */
using UnityEngine;




public static partial class ClGlobal
{
	/// <summary>
	/// Takes no input and returns nothing, and being private it can only be run by other members of
	/// ClGlobal. Its whole effect is the sequence of AnimEndEvt calls below, one per pair of unit
	/// ID and clip name. GetUnitInfo is called again on every line, so a unit with five clips is
	/// looked up five times.
	/// </summary>
	private static void InitAnimEventAnimEnd()
	{

		// 전사류열 attack 1.0
		GetUnitInfo(EUnitID.C_SWORDSMAN).AnimEndEvt("attack", 1.0f, 0);
		// Every swordsman entry uses 1 or 1.0f, which are the same float value, and this matches
		// the 1.0 in the warrior header. Only the C_ and M_ swordsmen register attack2, while the
		// Rebel and tutorial variants register attack alone.
		GetUnitInfo(EUnitID.C_SWORDSMAN).AnimEndEvt("attack2", 1f, 0);
		GetUnitInfo(EUnitID.M_SWORDSMAN).AnimEndEvt("attack", 1f, 0);
		GetUnitInfo(EUnitID.M_SWORDSMAN).AnimEndEvt("attack2", 1f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SWORDSMAN).AnimEndEvt("attack", 1f, 0);
		GetUnitInfo(EUnitID.C_tutorial_SWORDSMAN).AnimEndEvt("attack", 1f, 0);

		// C_DESTROYER registers attack and attack2 but its Rebel variant registers only attack.
		// The same split, where the base unit gets both basic clips and the Rebel unit gets one,
		// recurs in many families below.
		GetUnitInfo(EUnitID.C_DESTROYER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_DESTROYER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_DESTROYER).AnimEndEvt("attack", 1.0f, 0);

		GetUnitInfo(EUnitID.C_WARRIOR).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_WARRIOR).AnimEndEvt("attack2", 1f, 0);
		// deadly swing is a third clip for the warrior, with the same 1 and 0 as the basic
		// attacks. The Rebel warrior keeps deadly swing but has no attack2.
		GetUnitInfo(EUnitID.C_WARRIOR).AnimEndEvt("deadly swing", 1f, 0);
		GetUnitInfo(EUnitID.C_Rebel_WARRIOR).AnimEndEvt("attack", 1f, 0);
		GetUnitInfo(EUnitID.C_Rebel_WARRIOR).AnimEndEvt("deadly swing", 1f, 0);

		GetUnitInfo(EUnitID.C_DEMOLISHER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_DEMOLISHER).AnimEndEvt("attack2", 1.0f, 0);
		// P_DEMOLISHER repeats C_DEMOLISHER's two entries exactly, and the Rebel demolisher again
		// registers attack only.
		GetUnitInfo(EUnitID.P_DEMOLISHER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.P_DEMOLISHER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_DEMOLISHER).AnimEndEvt("attack", 1.0f, 0);

		GetUnitInfo(EUnitID.C_BERSERKER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_BERSERKER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.P_BERSERKER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.P_BERSERKER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_BERSERKER).AnimEndEvt("attack", 1.0f, 0);

		// The C_ and P_ sword dancers register four clips each, all with 1 and 0. The Rebel sword
		// dancer registers three, with attack2 left out.
		GetUnitInfo(EUnitID.C_SWORDDANCER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_SWORDDANCER).AnimEndEvt("attack2", 1f, 0);
		GetUnitInfo(EUnitID.C_SWORDDANCER).AnimEndEvt("deadly swing", 1f, 0);
		GetUnitInfo(EUnitID.C_SWORDDANCER).AnimEndEvt("sword dance", 1f, 0);
		GetUnitInfo(EUnitID.P_SWORDDANCER).AnimEndEvt("attack", 1f, 0);
		GetUnitInfo(EUnitID.P_SWORDDANCER).AnimEndEvt("attack2", 1f, 0);
		GetUnitInfo(EUnitID.P_SWORDDANCER).AnimEndEvt("deadly swing", 1f, 0);
		GetUnitInfo(EUnitID.P_SWORDDANCER).AnimEndEvt("sword dance", 1f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).AnimEndEvt("attack", 1f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).AnimEndEvt("deadly swing", 1f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).AnimEndEvt("sword dance", 1f, 0);

		// The swordmaster has only C_ and P_ entries here, and both register the same three clips
		// with 1 and 0.
		GetUnitInfo(EUnitID.C_SWORDMASTER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_SWORDMASTER).AnimEndEvt("attack2", 1f, 0);
		GetUnitInfo(EUnitID.C_SWORDMASTER).AnimEndEvt("deadly swing", 1f, 0);
		GetUnitInfo(EUnitID.P_SWORDMASTER).AnimEndEvt("attack", 1f, 0);
		GetUnitInfo(EUnitID.P_SWORDMASTER).AnimEndEvt("attack2", 1f, 0);
		GetUnitInfo(EUnitID.P_SWORDMASTER).AnimEndEvt("deadly swing", 1f, 0);



		// 적들.
		GetUnitInfo(EUnitID.C_Bandit_SWORDSMAN).AnimEndEvt("attack", 1.0f, 0);


		// 궁수류 attack 1.5
		GetUnitInfo(EUnitID.C_ARCHER).AnimEndEvt("attack", 1.5f, 0);
		// Archer-family attacks use 1.5, as the archer header says. M_ARCHER and the tutorial
		// archer copy C_ARCHER's single entry exactly.
		GetUnitInfo(EUnitID.M_ARCHER).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_tutorial_ARCHER).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_ARCHER).AnimEndEvt("attack", 1.5f, 0);

		GetUnitInfo(EUnitID.C_ARCSHOOTER).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_ARCSHOOTER).AnimEndEvt("attack", 1.5f, 0);

		GetUnitInfo(EUnitID.C_DRILLSHOOTER).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_DRILLSHOOTER).AnimEndEvt("attack", 1.5f, 0);

		GetUnitInfo(EUnitID.C_AUGERSHOOTER).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.P_AUGERSHOOTER).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_AUGERSHOOTER).AnimEndEvt("attack", 1.5f, 0);

		GetUnitInfo(EUnitID.C_INTERCEPTOR).AnimEndEvt("attack", 1.5f, 0);
		// supporting fire is the first clip in the list that passes 100 as the int instead of 0.
		// Its float, 1.5, equals the unit's attack. All three interceptor variants, the Rebel one
		// included, register it with the same 1.5 and 100.
		GetUnitInfo(EUnitID.C_INTERCEPTOR).AnimEndEvt("supporting fire", 1.5f, 100);
		GetUnitInfo(EUnitID.P_INTERCEPTOR).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.P_INTERCEPTOR).AnimEndEvt("supporting fire", 1.5f, 100);
		GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).AnimEndEvt("supporting fire", 1.5f, 100);

		GetUnitInfo(EUnitID.C_STINGER).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.P_STINGER).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_STINGER).AnimEndEvt("attack", 1.5f, 0);

		GetUnitInfo(EUnitID.C_HAWKEYE).AnimEndEvt("attack", 1.5f, 0);
		// sniping uses 1.2 rather than the family's 1.5 and passes 100, like supporting fire. The
		// C_, P_ and Rebel hawkeyes all register this same pair of 1.2 and 100.
		GetUnitInfo(EUnitID.C_HAWKEYE).AnimEndEvt("sniping", 1.2f, 100);
		GetUnitInfo(EUnitID.P_HAWKEYE).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.P_HAWKEYE).AnimEndEvt("sniping", 1.2f, 100);
		GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).AnimEndEvt("sniping", 1.2f, 100);

		// 마법류 attack 2.0
		GetUnitInfo(EUnitID.C_MAGE).AnimEndEvt("attack", 2.0f, 0);
		// M_, tutorial and Rebel mages share C_MAGE's 2.0. The 2.0 in the magic header fits the
		// basic mage, black mage and silencer, but fire mage, doomcaster, deathbringer and
		// firemaster below use 3.0, 6.0, 3.0 and 4.0.
		GetUnitInfo(EUnitID.M_MAGE).AnimEndEvt("attack", 2.0f, 0);
		GetUnitInfo(EUnitID.C_tutorial_MAGE).AnimEndEvt("attack", 2.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_MAGE).AnimEndEvt("attack", 2.0f, 0);

		GetUnitInfo(EUnitID.C_FIREMAGE).AnimEndEvt("attack", 3.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_FIREMAGE).AnimEndEvt("attack", 3.0f, 0);

		// The Rebel black mage comes before the base C_BLACKMAGE here, and both use 2.0 and 0.
		GetUnitInfo(EUnitID.C_Rebel_BLACKMAGE).AnimEndEvt("attack", 2.0f, 0);
		GetUnitInfo(EUnitID.C_BLACKMAGE).AnimEndEvt("attack", 2.0f, 0);

		GetUnitInfo(EUnitID.C_SILENCER).AnimEndEvt("attack", 2.0f, 0);
		// silence uses 0.83, well under the silencer's 2.0 attack value. All three silencer
		// variants, Rebel included, register both clips.
		GetUnitInfo(EUnitID.C_SILENCER).AnimEndEvt("silence", 0.83f, 0);
		GetUnitInfo(EUnitID.P_SILENCER).AnimEndEvt("attack", 2.0f, 0);
		GetUnitInfo(EUnitID.P_SILENCER).AnimEndEvt("silence", 0.83f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SILENCER).AnimEndEvt("attack", 2.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SILENCER).AnimEndEvt("silence", 0.83f, 0);

		// 6.0 is the largest float passed anywhere in this method, and the C_, P_ and Rebel
		// doomcasters all use it.
		GetUnitInfo(EUnitID.C_DOOMCASTER).AnimEndEvt("attack", 6.0f, 0);
		GetUnitInfo(EUnitID.P_DOOMCASTER).AnimEndEvt("attack", 6.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).AnimEndEvt("attack", 6.0f, 0);

		GetUnitInfo(EUnitID.C_DEATHBRINGER).AnimEndEvt("attack", 3.0f, 0);
		GetUnitInfo(EUnitID.P_DEATHBRINGER).AnimEndEvt("attack", 3.0f, 0);

		GetUnitInfo(EUnitID.C_FIREMASTER).AnimEndEvt("attack", 4.0f, 0);
		GetUnitInfo(EUnitID.P_FIREMASTER).AnimEndEvt("attack", 4.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_FIREMASTER).AnimEndEvt("attack", 4.0f, 0);

		// 기병류 attack 0.5
		GetUnitInfo(EUnitID.C_KNIGHT).AnimEndEvt("attack", 0.46f, 0);
		// Cavalry units register a turn clip at 0.6 next to an attack of 0.46. This is slightly
		// below the 0.5 in the cavalry header. The attack and turn pair repeats for each cavalry
		// unit, the striker's attack being the one different value.
		GetUnitInfo(EUnitID.C_KNIGHT).AnimEndEvt("turn", 0.6f, 0);
		GetUnitInfo(EUnitID.M_KNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.M_KNIGHT).AnimEndEvt("turn", 0.6f, 0);
		GetUnitInfo(EUnitID.C_Rebel_KNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_Rebel_KNIGHT).AnimEndEvt("turn", 0.6f, 0);

		GetUnitInfo(EUnitID.C_LANCER).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_LANCER).AnimEndEvt("turn", 0.6f, 0);
		// The Rebel entries under the ID C_Rebel_LANCEER copy C_LANCER's attack and turn values.
		GetUnitInfo(EUnitID.C_Rebel_LANCEER).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_Rebel_LANCEER).AnimEndEvt("turn", 0.6f, 0);

		// The Rebel dragon knight comes before the base dragon knight. Besides attack and turn, it
		// adds a jump clip at 0.7 with 0, while the C_ and P_ variants instead register leap ready
		// and leap land.
		GetUnitInfo(EUnitID.C_Rebel_DRAGONKNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_Rebel_DRAGONKNIGHT).AnimEndEvt("turn", 0.6f, 0);
		GetUnitInfo(EUnitID.C_Rebel_DRAGONKNIGHT).AnimEndEvt("jump", 0.7f, 0);

		GetUnitInfo(EUnitID.C_STEELKNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_STEELKNIGHT).AnimEndEvt("turn", 0.6f, 0);
		GetUnitInfo(EUnitID.P_STEELKNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.P_STEELKNIGHT).AnimEndEvt("turn", 0.6f, 0);

		// The striker's attack is 0.83, the only cavalry attack that is not 0.46. Its turn stays
		// at 0.6.
		GetUnitInfo(EUnitID.C_STRIKER).AnimEndEvt("attack", 0.83f, 0);
		GetUnitInfo(EUnitID.C_STRIKER).AnimEndEvt("turn", 0.6f, 0);
		GetUnitInfo(EUnitID.P_STRIKER).AnimEndEvt("attack", 0.83f, 0);
		GetUnitInfo(EUnitID.P_STRIKER).AnimEndEvt("turn", 0.6f, 0);

		GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).AnimEndEvt("turn", 0.6f, 0);
		GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).AnimEndEvt("turn", 0.6f, 0);

		GetUnitInfo(EUnitID.C_DRAGONKNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_DRAGONKNIGHT).AnimEndEvt("turn", 0.6f, 0);
		// Here one unit passes two different nonzero ints: 100 for leap ready at 0.33 and 200 for
		// leap land at 0.36. This is the first place 200 appears in the list.
		GetUnitInfo(EUnitID.C_DRAGONKNIGHT).AnimEndEvt("leap ready", 0.33f, 100);
		GetUnitInfo(EUnitID.C_DRAGONKNIGHT).AnimEndEvt("leap land", 0.36f, 200);
		GetUnitInfo(EUnitID.P_DRAGONKNIGHT).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.P_DRAGONKNIGHT).AnimEndEvt("turn", 0.6f, 0);
		GetUnitInfo(EUnitID.P_DRAGONKNIGHT).AnimEndEvt("leap ready", 0.33f, 100);
		GetUnitInfo(EUnitID.P_DRAGONKNIGHT).AnimEndEvt("leap land", 0.36f, 200);

		GetUnitInfo(EUnitID.C_BASHER).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_BASHER).AnimEndEvt("turn", 0.6f, 0);
		// knockback is 0.9 for the C_ and P_ bashers.
		GetUnitInfo(EUnitID.C_BASHER).AnimEndEvt("knockback", 0.9f, 0);
		GetUnitInfo(EUnitID.P_BASHER).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.P_BASHER).AnimEndEvt("turn", 0.6f, 0);
		GetUnitInfo(EUnitID.P_BASHER).AnimEndEvt("knockback", 0.9f, 0);
		GetUnitInfo(EUnitID.C_Rebel_BASHER).AnimEndEvt("attack", 0.46f, 0);
		GetUnitInfo(EUnitID.C_Rebel_BASHER).AnimEndEvt("turn", 0.6f, 0);
		// The Rebel basher's knockback is 1, so the three basher variants do not share one
		// knockback value, even though their attack and turn entries match.
		GetUnitInfo(EUnitID.C_Rebel_BASHER).AnimEndEvt("knockback", 1f, 0);

		// 방패류.
		GetUnitInfo(EUnitID.C_DEFENDER).AnimEndEvt("attack", 1.0f, 0);
		// Shield-family attack and attack2 both use 1.0, the same as the warrior family. The
		// tutorial and Rebel defenders register attack only.
		GetUnitInfo(EUnitID.C_DEFENDER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.M_DEFENDER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.M_DEFENDER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_tutorial_DEFENDER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_DEFENDER).AnimEndEvt("attack", 1.0f, 0);

		GetUnitInfo(EUnitID.C_PROTECTOR).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_PROTECTOR).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_PROTECTOR).AnimEndEvt("attack", 1.0f, 0);

		GetUnitInfo(EUnitID.C_PALADIN).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_PALADIN).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_PALADIN).AnimEndEvt("attack", 1.0f, 0);

		GetUnitInfo(EUnitID.C_SUPPRESSOR).AnimEndEvt("attack", 1.0f, 0);
		// shield dash uses 0.7 and is called between attack and attack2. The Rebel suppressor
		// keeps shield dash but has no attack2.
		GetUnitInfo(EUnitID.C_SUPPRESSOR).AnimEndEvt("shield dash", 0.7f, 0);
		GetUnitInfo(EUnitID.C_SUPPRESSOR).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.P_SUPPRESSOR).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.P_SUPPRESSOR).AnimEndEvt("shield dash", 0.7f, 0);
		GetUnitInfo(EUnitID.P_SUPPRESSOR).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).AnimEndEvt("shield dash", 0.7f, 0);

		GetUnitInfo(EUnitID.C_SMASHER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_SMASHER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.P_SMASHER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.P_SMASHER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SMASHER).AnimEndEvt("attack", 1.0f, 0);

		// The C_ dreadnaught and guardian entries are grouped together, and their P_ counterparts
		// follow with identical values. Neither unit has a Rebel entry in this list.
		GetUnitInfo(EUnitID.C_DREADNAUGHT).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_DREADNAUGHT).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.C_GUARDIAN).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_GUARDIAN).AnimEndEvt("attack2", 1.0f, 0);

		GetUnitInfo(EUnitID.P_DREADNAUGHT).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.P_DREADNAUGHT).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.P_GUARDIAN).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.P_GUARDIAN).AnimEndEvt("attack2", 1.0f, 0);

		// 창
		GetUnitInfo(EUnitID.C_SPEARMAN).AnimEndEvt("attack", 1.0f, 0);
		// The spearman variants use 1.0 for attack, like the shield and warrior families.
		GetUnitInfo(EUnitID.M_SPEARMAN).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SPEARMAN).AnimEndEvt("attack", 1.0f, 0);

		// throwing is two thirds of the 0.8 used for pulling on the next line, because 0.8 × 2 =
		// 1.6 and 1.6 / 3 = 0.5333…, written here to seven decimals. throwing passes 0, while
		// pulling, attack and attack2 pass 1. These hastati lines are the only ones in the method
		// that use 1 as the int.
		GetUnitInfo(EUnitID.C_HASTATI).AnimEndEvt("throwing", 0.5333334f, 0); // 0.8f * 2 / 3
		GetUnitInfo(EUnitID.C_HASTATI).AnimEndEvt("pulling", 0.8f, 1); // invoked "throwing"
		GetUnitInfo(EUnitID.C_HASTATI).AnimEndEvt("attack", 1.0f, 1);
		GetUnitInfo(EUnitID.C_HASTATI).AnimEndEvt("attack2", 1.0f, 1);
		// P_HASTATI repeats the C_ block line for line, including the two-thirds throwing value.
		// There is no Rebel hastati.
		GetUnitInfo(EUnitID.P_HASTATI).AnimEndEvt("throwing", 0.5333334f, 0); // 0.8f * 2 / 3
		GetUnitInfo(EUnitID.P_HASTATI).AnimEndEvt("pulling", 0.8f, 1); // invoked "throwing"
		GetUnitInfo(EUnitID.P_HASTATI).AnimEndEvt("attack", 1.0f, 1);
		GetUnitInfo(EUnitID.P_HASTATI).AnimEndEvt("attack2", 1.0f, 1);

		// The javelin thrower sits in the spear group but uses 1.5, the archer value, and it has
		// only a C_ entry.
		GetUnitInfo(EUnitID.C_JAVELINTHROWER).AnimEndEvt("attack", 1.5f, 0);

		GetUnitInfo(EUnitID.C_SPARTAN).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.P_SPARTAN).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SPARTAN).AnimEndEvt("attack", 1.0f, 0);

		// The sweeper's attack is 2.5 for both the C_ and P_ variants.
		GetUnitInfo(EUnitID.C_SWEEPER).AnimEndEvt("attack", 2.5f, 0);
		GetUnitInfo(EUnitID.P_SWEEPER).AnimEndEvt("attack", 2.5f, 0);

		GetUnitInfo(EUnitID.C_EXECUTIONER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_EXECUTIONER).AnimEndEvt("attack2", 1.0f, 0);
		// power swing passes 100, and its float equals the unit's 1.0 attack, as with the
		// interceptor's supporting fire. The Rebel executioner keeps power swing but drops
		// attack2.
		GetUnitInfo(EUnitID.C_EXECUTIONER).AnimEndEvt("power swing", 1.0f, 100);
		GetUnitInfo(EUnitID.P_EXECUTIONER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.P_EXECUTIONER).AnimEndEvt("attack2", 1.0f, 0);
		GetUnitInfo(EUnitID.P_EXECUTIONER).AnimEndEvt("power swing", 1.0f, 100);
		GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).AnimEndEvt("power swing", 1.0f, 100);

		GetUnitInfo(EUnitID.C_LONGSPEARMAN).AnimEndEvt("attack", 1.0f, 0);
		GetUnitInfo(EUnitID.C_Rebel_LONGSPEARMAN).AnimEndEvt("attack", 1.0f, 0);
		// The tutorial spearman is listed at the end of the spear group rather than beside
		// C_SPEARMAN, with the same 1.0 and 0.
		GetUnitInfo(EUnitID.C_tutorial_SPEARMAN).AnimEndEvt("attack", 1.0f, 0);

		// 거한류.
		GetUnitInfo(EUnitID.C_GOLIATH).AnimEndEvt("attack", 1.33f, 0);
		// Goliath attack and attack2 both use 1.33, and the M_ goliath matches the C_ one.
		GetUnitInfo(EUnitID.C_GOLIATH).AnimEndEvt("attack2", 1.33f, 0);
		GetUnitInfo(EUnitID.M_GOLIATH).AnimEndEvt("attack", 1.33f, 0);
		GetUnitInfo(EUnitID.M_GOLIATH).AnimEndEvt("attack2", 1.33f, 0);
		GetUnitInfo(EUnitID.C_Rebel_GOLIATH).AnimEndEvt("attack", 1.33f, 0);

		GetUnitInfo(EUnitID.C_CYCLOPS).AnimEndEvt("attack", 1.33f, 0);
		GetUnitInfo(EUnitID.C_CYCLOPS).AnimEndEvt("attack2", 1.33f, 0);
		// The Rebel cyclops uses 1.5, not C_CYCLOPS's 1.33. The same trailing Korean note appears
		// on the Rebel gigantes, titan and atlas lines.
		GetUnitInfo(EUnitID.C_Rebel_CYCLOPS).AnimEndEvt("attack", 1.5f, 0);	// 버서커시리즈.

		GetUnitInfo(EUnitID.C_GIGANTES).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_GIGANTES).AnimEndEvt("attack2", 1.5f, 0);
		GetUnitInfo(EUnitID.P_GIGANTES).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.P_GIGANTES).AnimEndEvt("attack2", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_GIGANTES).AnimEndEvt("attack", 1.5f, 0);	// 버서커시리즈.

		// The unit ID is C_TITIAN as it stands. Its entries use 1.5 for both attacks, like the
		// gigantes and atlas.
		GetUnitInfo(EUnitID.C_TITIAN).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_TITIAN).AnimEndEvt("attack2", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_TITIAN).AnimEndEvt("attack", 1.5f, 0);	// 버서커시리즈.

		GetUnitInfo(EUnitID.C_ATLAS).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_ATLAS).AnimEndEvt("attack2", 1.5f, 0);
		GetUnitInfo(EUnitID.P_ATLAS).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.P_ATLAS).AnimEndEvt("attack2", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Rebel_ATLAS).AnimEndEvt("attack", 1.5f, 0);	// 버서커시리즈.

		GetUnitInfo(EUnitID.C_COLOSSUS).AnimEndEvt("attack", 1.33f, 0);
		GetUnitInfo(EUnitID.C_COLOSSUS).AnimEndEvt("attack2", 1.33f, 0);
		// giant swing uses 0.86, shorter than the colossus's 1.33 attacks. The Rebel colossus
		// keeps giant swing but has no attack2.
		GetUnitInfo(EUnitID.C_COLOSSUS).AnimEndEvt("giant swing", 0.86f, 0);
		GetUnitInfo(EUnitID.P_COLOSSUS).AnimEndEvt("attack", 1.33f, 0);
		GetUnitInfo(EUnitID.P_COLOSSUS).AnimEndEvt("attack2", 1.33f, 0);
		GetUnitInfo(EUnitID.P_COLOSSUS).AnimEndEvt("giant swing", 0.86f, 0);
		GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).AnimEndEvt("attack", 1.33f, 0);
		GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).AnimEndEvt("giant swing", 0.86f, 0);

		// The stomper's attacks use 1.34, one hundredth above the 1.33 of the goliath, cyclops and
		// colossus.
		GetUnitInfo(EUnitID.C_STOMPER).AnimEndEvt("attack", 1.34f, 0);
		GetUnitInfo(EUnitID.C_STOMPER).AnimEndEvt("attack2", 1.34f, 0);
		GetUnitInfo(EUnitID.C_STOMPER).AnimEndEvt("earthquake", 0.95f, 0);
		GetUnitInfo(EUnitID.P_STOMPER).AnimEndEvt("attack", 1.34f, 0);
		GetUnitInfo(EUnitID.P_STOMPER).AnimEndEvt("attack2", 1.34f, 0);
		GetUnitInfo(EUnitID.P_STOMPER).AnimEndEvt("earthquake", 0.95f, 0);
		// The Rebel stomper uses 1.16 and 1. This is the same pair that C_Dungeon_Boss_3 registers
		// for attack and earthquake near the end of the list, not the C_ and P_ stompers' 1.34 and
		// 0.95.
		GetUnitInfo(EUnitID.C_Rebel_STOMPER).AnimEndEvt("attack", 1.16f, 0);
		GetUnitInfo(EUnitID.C_Rebel_STOMPER).AnimEndEvt("earthquake", 1f, 0);

		// The rogue entries follow the giant family without a header of their own and use 0.7 for
		// both attacks.
		GetUnitInfo(EUnitID.C_ROGUE).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.C_ROGUE).AnimEndEvt("attack2", 0.7f, 0);
		GetUnitInfo(EUnitID.M_ROGUE).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.M_ROGUE).AnimEndEvt("attack2", 0.7f, 0);
		GetUnitInfo(EUnitID.C_Rebel_ROGUE).AnimEndEvt("attack", 0.7f, 0);

		GetUnitInfo(EUnitID.C_NINJA).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.C_NINJA).AnimEndEvt("attack2", 0.7f, 0);
		// Ninjas register five clips, three of them with a nonzero int: attack stealth passes 100,
		// and stealth and shuriken storm pass 200.
		GetUnitInfo(EUnitID.C_NINJA).AnimEndEvt("attack stealth", 0.7f, 100);
		GetUnitInfo(EUnitID.C_NINJA).AnimEndEvt("stealth", 0.33f, 200);
		GetUnitInfo(EUnitID.C_NINJA).AnimEndEvt("shuriken storm", 1f, 200);
		GetUnitInfo(EUnitID.P_NINJA).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.P_NINJA).AnimEndEvt("attack2", 0.7f, 0);
		GetUnitInfo(EUnitID.P_NINJA).AnimEndEvt("attack stealth", 0.7f, 100);
		GetUnitInfo(EUnitID.P_NINJA).AnimEndEvt("stealth", 0.33f, 200);
		GetUnitInfo(EUnitID.P_NINJA).AnimEndEvt("shuriken storm", 1f, 200);
		GetUnitInfo(EUnitID.C_Rebel_NINJA).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.C_Rebel_NINJA).AnimEndEvt("attack2", 0.7f, 0);
		GetUnitInfo(EUnitID.C_Rebel_NINJA).AnimEndEvt("stealth", 0.33f, 200);
		// The Rebel ninja has no attack stealth. Its shuriken storm passes 201 where the C_ and P_
		// ninjas pass 200, the only 201 in the method.
		GetUnitInfo(EUnitID.C_Rebel_NINJA).AnimEndEvt("shuriken storm", 1f, 201);

		GetUnitInfo(EUnitID.C_SHADOW).AnimEndEvt("attack", 0.7f, 0);
		// The shadow's attack stealth and stealth use the same values as the ninja's, 0.7 with 100
		// and 0.33 with 200. The Rebel shadow also leaves out attack stealth.
		GetUnitInfo(EUnitID.C_SHADOW).AnimEndEvt("attack stealth", 0.7f, 100);
		GetUnitInfo(EUnitID.C_SHADOW).AnimEndEvt("stealth", 0.33f, 200);
		GetUnitInfo(EUnitID.C_Rebel_SHADOW).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.C_Rebel_SHADOW).AnimEndEvt("stealth", 0.33f, 200);

		GetUnitInfo(EUnitID.C_ASSASSIN).AnimEndEvt("attack", 0.7f, 0);
		// mage killer and stealth both use 0.33 but pass 100 and 200 respectively. All three
		// assassin variants register identical sets of three entries.
		GetUnitInfo(EUnitID.C_ASSASSIN).AnimEndEvt("mage killer", 0.33f, 100);
		GetUnitInfo(EUnitID.C_ASSASSIN).AnimEndEvt("stealth", 0.33f, 200);
		GetUnitInfo(EUnitID.P_ASSASSIN).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.P_ASSASSIN).AnimEndEvt("mage killer", 0.33f, 100);
		GetUnitInfo(EUnitID.P_ASSASSIN).AnimEndEvt("stealth", 0.33f, 200);
		GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).AnimEndEvt("mage killer", 0.33f, 100);
		GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).AnimEndEvt("stealth", 0.33f, 200);

		GetUnitInfo(EUnitID.C_PIRATE).AnimEndEvt("attack", 0.7f, 0);
		GetUnitInfo(EUnitID.C_PIRATE).AnimEndEvt("attack2", 0.7f, 0);
		// The Rebel pirate's attack is 1, not the 0.7 of C_PIRATE.
		GetUnitInfo(EUnitID.C_Rebel_PIRATE).AnimEndEvt("attack", 1f, 0);

		// The pirate swordsman's attacks use 0.66, and triple stabs uses 1. The P_ variant matches
		// the C_ one.
		GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).AnimEndEvt("attack", 0.66f, 0);
		GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).AnimEndEvt("attack2", 0.66f, 0);
		GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).AnimEndEvt("triple stabs", 1f, 0);
		GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).AnimEndEvt("attack", 0.66f, 0);
		GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).AnimEndEvt("attack2", 0.66f, 0);
		GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).AnimEndEvt("triple stabs", 1f, 0);

		GetUnitInfo(EUnitID.C_PIRATECAPTAIN).AnimEndEvt("attack", 0.66f, 0);
		GetUnitInfo(EUnitID.C_PIRATECAPTAIN).AnimEndEvt("attack2", 0.66f, 0);
		// pistol uses 1 with 0. The Rebel pirate captain keeps all three clips, which most Rebel
		// units in this list do not.
		GetUnitInfo(EUnitID.C_PIRATECAPTAIN).AnimEndEvt("pistol", 1f, 0);
		GetUnitInfo(EUnitID.P_PIRATECAPTAIN).AnimEndEvt("attack", 0.66f, 0);
		GetUnitInfo(EUnitID.P_PIRATECAPTAIN).AnimEndEvt("attack2", 0.66f, 0);
		GetUnitInfo(EUnitID.P_PIRATECAPTAIN).AnimEndEvt("pistol", 1f, 0);
		GetUnitInfo(EUnitID.C_Rebel_PIRATECAPTAIN).AnimEndEvt("attack", 0.66f, 0);
		GetUnitInfo(EUnitID.C_Rebel_PIRATECAPTAIN).AnimEndEvt("attack2", 0.66f, 0);
		GetUnitInfo(EUnitID.C_Rebel_PIRATECAPTAIN).AnimEndEvt("pistol", 1f, 0);

		// Each elementalist registers one clip whose name depends on its element: ignition at
		// 1.76, water shield at 1, hurricane at 0.66 and earth protection at 0.8. Only the fire
		// elementalist has a Rebel entry, and it is placed before the P_ lines.
		GetUnitInfo(EUnitID.C_FIREELEMENTALIST).AnimEndEvt("ignition", 1.76f, 0);
		GetUnitInfo(EUnitID.C_WATERELEMENTALIST).AnimEndEvt("water shield", 1f, 0);
		GetUnitInfo(EUnitID.C_WINDELEMENTALIST).AnimEndEvt("hurricane", 0.66f, 0);
		GetUnitInfo(EUnitID.C_EARTHELEMENTALIST).AnimEndEvt("earth protection", 0.8f, 0);
		GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).AnimEndEvt("ignition", 1.76f, 0);
		GetUnitInfo(EUnitID.P_FIREELEMENTALIST).AnimEndEvt("ignition", 1.76f, 0);
		GetUnitInfo(EUnitID.P_WATERELEMENTALIST).AnimEndEvt("water shield", 1f, 0);
		GetUnitInfo(EUnitID.P_WINDELEMENTALIST).AnimEndEvt("hurricane", 0.66f, 0);
		GetUnitInfo(EUnitID.P_EARTHELEMENTALIST).AnimEndEvt("earth protection", 0.8f, 0);

		//- boss
		GetUnitInfo(EUnitID.C_Act_Boss_1).AnimEndEvt("attack", 3f, 0);

		// Act bosses 2, 3 and 4 pass 100 for their skill clips, which are thunder, sand storm and
		// poison field. The skills of the later Act bosses and of every dungeon boss pass 0.
		GetUnitInfo(EUnitID.C_Act_Boss_2).AnimEndEvt("attack", 2f, 0);
		GetUnitInfo(EUnitID.C_Act_Boss_2).AnimEndEvt("thunder", 2f, 100);

		GetUnitInfo(EUnitID.C_Act_Boss_3).AnimEndEvt("attack", 1.66f, 0);
		GetUnitInfo(EUnitID.C_Act_Boss_3).AnimEndEvt("sand storm", 1.56f, 100);

		GetUnitInfo(EUnitID.C_Act_Boss_4).AnimEndEvt("attack", 1.33f, 0);
		GetUnitInfo(EUnitID.C_Act_Boss_4).AnimEndEvt("poison field", 1.33f, 100);

		GetUnitInfo(EUnitID.C_Act_Boss_5).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Act_Boss_5).AnimEndEvt("water pillar", 1.9f, 0);
		// water shield is 0.9 here but 1 for the water elementalists. Clip names are registered
		// per unit, so the same name can carry different values.
		GetUnitInfo(EUnitID.C_Act_Boss_5).AnimEndEvt("water shield", 0.9f, 0);

		GetUnitInfo(EUnitID.C_Act_Boss_6).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Act_Boss_6).AnimEndEvt("gravity field", 1f, 0);
		// Act boss 6 registers two skills, gravity field at 1 and zero hour at 2, both with 0.
		GetUnitInfo(EUnitID.C_Act_Boss_6).AnimEndEvt("zero hour", 2f, 0);

		GetUnitInfo(EUnitID.C_Act_Boss_7).AnimEndEvt("attack", 1.2f, 0);
		GetUnitInfo(EUnitID.C_Act_Boss_7).AnimEndEvt("meteo strike", 1.48f, 0);
		// This thunder uses 0.83 with 0, while Act boss 2's thunder uses 2 with 100, another clip
		// name whose values differ from unit to unit.
		GetUnitInfo(EUnitID.C_Act_Boss_7).AnimEndEvt("thunder", 0.83f, 0);

		// Dungeon boss 1 registers only an attack, at 1.5.
		GetUnitInfo(EUnitID.C_Dungeon_Boss_1).AnimEndEvt("attack", 1.5f, 0);

		// Dungeon boss 2's pair, attack at 2.16 and water pillar at 1.5, is reused unchanged by
		// the three summons further down.
		GetUnitInfo(EUnitID.C_Dungeon_Boss_2).AnimEndEvt("attack", 2.16f, 0);
		GetUnitInfo(EUnitID.C_Dungeon_Boss_2).AnimEndEvt("water pillar", 1.5f, 0);

		GetUnitInfo(EUnitID.C_Dungeon_Boss_3).AnimEndEvt("attack", 1.16f, 0);
		GetUnitInfo(EUnitID.C_Dungeon_Boss_3).AnimEndEvt("earthquake", 1f, 0);

		GetUnitInfo(EUnitID.C_Dungeon_Boss_4).AnimEndEvt("attack", 1f, 0);
		// gun fire uses 0.8, shorter than the boss's 1 attack.
		GetUnitInfo(EUnitID.C_Dungeon_Boss_4).AnimEndEvt("gun fire", 0.8f, 0);

		GetUnitInfo(EUnitID.C_Dungeon_Boss_5).AnimEndEvt("attack", 1.5f, 0);

		GetUnitInfo(EUnitID.C_Dungeon_Boss_6).AnimEndEvt("attack", 1.5f, 0);
		GetUnitInfo(EUnitID.C_Dungeon_Boss_6).AnimEndEvt("blizzard", 1.66f, 0);

		GetUnitInfo(EUnitID.C_Dungeon_Boss_7).AnimEndEvt("attack", 1.33f, 0);
		// resurrection, at 1.73, is longer than this boss's 1.33 attack.
		GetUnitInfo(EUnitID.C_Dungeon_Boss_7).AnimEndEvt("resurrection", 1.73f, 0);

		// Xuelong, Druk and Ignis each register exactly the attack 2.16 and water pillar 1.5 of
		// C_Dungeon_Boss_2, clip names included.
		GetUnitInfo(EUnitID.C_Summon_Xuelong).AnimEndEvt("attack", 2.16f, 0);
		GetUnitInfo(EUnitID.C_Summon_Xuelong).AnimEndEvt("water pillar", 1.5f, 0);

		GetUnitInfo(EUnitID.C_Summon_Druk).AnimEndEvt("attack", 2.16f, 0);
		GetUnitInfo(EUnitID.C_Summon_Druk).AnimEndEvt("water pillar", 1.5f, 0);

		GetUnitInfo(EUnitID.C_Summon_Ignis).AnimEndEvt("attack", 2.16f, 0);
		GetUnitInfo(EUnitID.C_Summon_Ignis).AnimEndEvt("water pillar", 1.5f, 0);

		// element.
		GetUnitInfo(EUnitID.C_ELEMENTALIST).AnimEndEvt("dancing", 3.53334f, 0);
		// Each of the three units in the element group registers only a dancing clip, with a
		// different float per unit: 1.33 here and 0.66 for the guardian elementalist on the next
		// line.
		GetUnitInfo(EUnitID.C_COMBATELEMENTALIST).AnimEndEvt("dancing", 1.33f, 0);
		GetUnitInfo(EUnitID.C_GUARDIANELEMENTALIST).AnimEndEvt("dancing", 0.66f, 0);
	}
}
