/*
 * Each statement passes one unit ID to GetUnitInfo and immediately feeds a single cue into the
 * returned object's SoundEvt. Nothing is returned, read back or compared, so the only state this
 * code changes is whatever SoundEvt keeps for each unit. Every line uses the GetUnitInfo result
 * directly. If any listed ID had a null info at this point, that line would throw a
 * NullReferenceException and none of the later lines would run. Related IDs with C_, P_, M_,
 * Rebel, Bandit and tutorial names get separate blocks, and these often repeat each other with
 * small changes in clip or delay.
 */
using UnityEngine;
	public static partial class ClGlobal
	{
		/// <summary>
		/// Registers every unit's sound cues as (animation name, delay in seconds, clip path)
		/// through SoundEvt on the info object GetUnitInfo returns. The name strings are passed
		/// exactly as written, so "attack2", "deadly swing" and "attack" are separate keys, and
		/// spaces and case are part of each key.
		/// </summary>
		private static void	 InitSoundEvent()
		{
			// Each call here stands alone, and the calls do not depend on the order of the blocks.
			// A new unit only needs its own lines; moving a block changes nothing else.
			GetUnitInfo	( EUnitID.STAR_PIG	    ).SoundEvt(   "idle",        0.01f,							"Sounds/Unit/CartoonCrab_Hurt1"			);

			// Each cue gives only a delay, so timing is relative to the start of its animation.
			// Here 0.41f puts the slash sound 0.41 seconds in, and 0.01f on "dead" plays the grunt
			// almost at once.
			GetUnitInfo(EUnitID.C_SWORDSMAN).SoundEvt("attack", 0.41f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			// "attack2" gets the same cue as "attack". A unit with only an "attack" line registers
			// nothing for "attack2".
			GetUnitInfo(EUnitID.C_SWORDSMAN).SoundEvt("attack2", 0.41f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			// The "dead" key gets one clip here. Units whose death needs a second beat, such as
			// the giants further down, add another line under the same key with a later delay.
			GetUnitInfo(EUnitID.C_SWORDSMAN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			// The M_SWORDSMAN block matches the C_SWORDSMAN block in keys, delays and clips. Its
			// slash lands at 0.41 on both attack keys and its grunt at 0.01.
			GetUnitInfo(EUnitID.M_SWORDSMAN).SoundEvt("attack", 0.41f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			GetUnitInfo(EUnitID.M_SWORDSMAN).SoundEvt("attack2", 0.41f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			GetUnitInfo(EUnitID.M_SWORDSMAN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");

			// The tutorial swordsman registers only "attack" and "dead". With no "attack2" line,
			// this method gives it no sound for that key. Its slash clip differs from the regular
			// swordsman's, but the 0.41 delay is the same.
			GetUnitInfo(EUnitID.C_tutorial_SWORDSMAN).SoundEvt("attack", 0.41f, "Sounds/Unit/basic attack");
			// The tutorial death cue keeps the 0.01 start of the other swordsmen but loads a crab
			// cry from Sounds/Unit instead of the voiceover grunt.
			GetUnitInfo(EUnitID.C_tutorial_SWORDSMAN).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt1");

			GetUnitInfo(EUnitID.C_DESTROYER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			// Destroyer attack cues sit at 0.25 seconds, 0.16 seconds earlier than the swordsman's
			// 0.41. "attack" and "attack2" have to be edited together to keep the two attacks
			// sounding the same.
			GetUnitInfo(EUnitID.C_DESTROYER).SoundEvt("attack", 0.25f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.C_DESTROYER).SoundEvt("attack2", 0.25f, "Sounds/Unit/Sword_Shing_Quick_Rev");

			// The warrior's "dead" cue reuses the swordsman grunt. Only its attack keys and its
			// "deadly swing" key carry sounds of its own.
			GetUnitInfo(EUnitID.C_WARRIOR).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			// Three cues share one animation and stack in time: rustle at 0.18, grunt at 0.21,
			// impact at 0.58. That is 0.03 seconds and then 0.37 seconds apart. If the swing
			// animation is retimed, shift all three together.
			GetUnitInfo(EUnitID.C_WARRIOR).SoundEvt("deadly swing", 0.18f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.C_WARRIOR).SoundEvt("deadly swing", 0.21f, "Sounds/voiceover/male_grunt5");
			GetUnitInfo(EUnitID.C_WARRIOR).SoundEvt("deadly swing", 0.58f, "Sounds/Unit/Magic_SpellImpact28"); 
			// The plain attack rings at 0.42, between the 0.21 grunt and the 0.58 impact of
			// "deadly swing", but it is keyed on "attack" and is registered apart from those three
			// cues.
			GetUnitInfo(EUnitID.C_WARRIOR).SoundEvt("attack", 0.42f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.C_WARRIOR).SoundEvt("attack2", 0.42f, "Sounds/Unit/Sword_Shing_Quick_Rev");

			// The C_ and P_ berserker blocks are identical: a grunt at 0.01 on "dead" and a
			// bat-swing swish at 0.41 on both attack keys.
			GetUnitInfo(EUnitID.C_BERSERKER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.C_BERSERKER).SoundEvt("attack", 0.41f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_BERSERKER).SoundEvt("attack2", 0.41f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");

			GetUnitInfo(EUnitID.P_BERSERKER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_BERSERKER).SoundEvt("attack", 0.41f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_BERSERKER).SoundEvt("attack2", 0.41f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");

			// The demolisher's swish waits until 0.57 seconds, later than the 0.41 of the
			// swordsman and berserker. The same value appears on both attack keys and again in the
			// P_ block.
			GetUnitInfo(EUnitID.C_DEMOLISHER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.C_DEMOLISHER).SoundEvt("attack", 0.57f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");
			GetUnitInfo(EUnitID.C_DEMOLISHER).SoundEvt("attack2", 0.57f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");

			GetUnitInfo(EUnitID.P_DEMOLISHER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_DEMOLISHER).SoundEvt("attack", 0.57f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");
			GetUnitInfo(EUnitID.P_DEMOLISHER).SoundEvt("attack2", 0.57f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");

			// The sword dancer is the densest melee block. Five keys ("dead", "deadly swing",
			// "attack", "attack2" and "sword dance") carry twelve cues between them.
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			// Its "deadly swing" uses the warrior's 0.18, 0.21 and 0.58 timing, but male_grunt1
			// replaces the warrior's male_grunt5 at 0.21.
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("deadly swing", 0.18f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("deadly swing", 0.21f, "Sounds/voiceover/male_grunt1");
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("deadly swing", 0.58f, "Sounds/Unit/Magic_SpellImpact28"); 
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("attack", 0.42f, "Sounds/Unit/Cartoon-Foley_Swish_VeryFt_");
			// Two cues on "attack" 0.05 seconds apart (0.42 and 0.47) layer a swish under a blade
			// sound. Moving one without the other changes that gap.
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("attack", 0.47f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			// "attack2" repeats both "attack" layers at 0.42 and 0.47, so the second attack
			// animation keeps the same 0.05 second gap.
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("attack2", 0.42f, "Sounds/Unit/Cartoon-Foley_Swish_VeryFt_");
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("attack2", 0.47f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			// Two cues share 0.12f, so voice and blade are registered to start together.
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("sword dance", 0.12f, "Sounds/voiceover/male_grunt6");
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("sword dance", 0.12f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			// After the paired start at 0.12, a swing swish follows at 0.18 and an impact at 0.72.
			// From first to last cue the sword dance sound runs 0.72 minus 0.12, which is 0.6
			// seconds.
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("sword dance", 0.18f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_SWORDDANCER).SoundEvt("sword dance", 0.72f, "Sounds/Unit/Magic_SpellImpact13");

			// The P_ block repeats the C_ block cue for cue. A timing change made to one copy is
			// not carried to the other.
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("deadly swing", 0.18f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("deadly swing", 0.21f, "Sounds/voiceover/male_grunt1");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("deadly swing", 0.58f, "Sounds/Unit/Magic_SpellImpact28"); 
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("attack", 0.42f, "Sounds/Unit/Cartoon-Foley_Swish_VeryFt_");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("attack", 0.47f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("attack2", 0.42f, "Sounds/Unit/Cartoon-Foley_Swish_VeryFt_");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("attack2", 0.47f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("sword dance", 0.12f, "Sounds/voiceover/male_grunt6");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("sword dance", 0.12f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("sword dance", 0.18f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_SWORDDANCER).SoundEvt("sword dance", 0.72f, "Sounds/Unit/Magic_SpellImpact13"); 

			// The swordmaster has the warrior's full cue set, with the same clips and delays, and
			// adds a "victory" voice at 0.01.
			GetUnitInfo(EUnitID.C_SWORDMASTER).SoundEvt("dead",0.01f,"Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.C_SWORDMASTER).SoundEvt("deadly swing",0.18f,"Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.C_SWORDMASTER).SoundEvt("deadly swing",0.21f,"Sounds/voiceover/male_grunt5");
			GetUnitInfo(EUnitID.C_SWORDMASTER).SoundEvt("deadly swing",0.58f,"Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_SWORDMASTER).SoundEvt("attack",0.42f,"Sounds/Unit/Sword_Shing_Quick_Rev");
			// The victory voice is the only cue in this block on a key other than "dead", "deadly
			// swing" or the two attack keys.
			GetUnitInfo(EUnitID.C_SWORDMASTER).SoundEvt("victory",0.01f,"Sounds/voiceover/swordmaster_victory");
			GetUnitInfo(EUnitID.C_SWORDMASTER).SoundEvt("attack2",0.42f,"Sounds/Unit/Sword_Shing_Quick_Rev");

			// The P_ swordmaster block repeats the C_ one line for line, including where "victory"
			// sits in the list.
			GetUnitInfo(EUnitID.P_SWORDMASTER).SoundEvt("dead",0.01f,"Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_SWORDMASTER).SoundEvt("deadly swing",0.18f,"Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.P_SWORDMASTER).SoundEvt("deadly swing",0.21f,"Sounds/voiceover/male_grunt5");
			GetUnitInfo(EUnitID.P_SWORDMASTER).SoundEvt("deadly swing",0.58f,"Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.P_SWORDMASTER).SoundEvt("attack",0.42f,"Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.P_SWORDMASTER).SoundEvt("victory",0.01f,"Sounds/voiceover/swordmaster_victory");
			GetUnitInfo(EUnitID.P_SWORDMASTER).SoundEvt("attack2",0.42f,"Sounds/Unit/Sword_Shing_Quick_Rev");
			
			// The rebel swordsman keeps the regular swordsman's slash clip and 0.41 delay but
			// registers no "attack2" cue.
			GetUnitInfo(EUnitID.C_Rebel_SWORDSMAN).SoundEvt("attack", 0.41f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			GetUnitInfo(EUnitID.C_Rebel_SWORDSMAN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");

			// The rebel destroyer likewise keeps the 0.25 attack and the grunt on death, with no
			// "attack2" line.
			GetUnitInfo(EUnitID.C_Rebel_DESTROYER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.C_Rebel_DESTROYER).SoundEvt("attack", 0.25f, "Sounds/Unit/Sword_Shing_Quick_Rev");

			// Rebel variants reuse the animation names of their C_ counterparts but have their own
			// clips and delays. The rebel warrior's attack lands at 0.5 and 0.58, not 0.42.
			GetUnitInfo(EUnitID.C_Rebel_WARRIOR).SoundEvt("dead", 0.01f, "Sounds/Unit/Troll01_Grunt4");
			GetUnitInfo(EUnitID.C_Rebel_WARRIOR).SoundEvt("attack", 0.5f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			// The club hit at 0.58 follows the 0.5 swish by 0.08 seconds. Both are on "attack", so
			// retiming that animation means moving both lines.
			GetUnitInfo(EUnitID.C_Rebel_WARRIOR).SoundEvt("attack", 0.58f, "Sounds/Unit/Punch_WoodClub1");
			// The rebel "deadly swing" has two cues instead of three: a grunt at 0.17 and a deep
			// whoosh at 0.64, which are 0.47 seconds apart.
			GetUnitInfo(EUnitID.C_Rebel_WARRIOR).SoundEvt("deadly swing", 0.17f, "Sounds/Unit/Troll01_Grunt1");
			GetUnitInfo(EUnitID.C_Rebel_WARRIOR).SoundEvt("deadly swing", 0.64f, "Sounds/Unit/Whoosh_Deep05");

			// The rebel berserker uses a roar on death. Its swing moves from 0.41 to 0.67, which
			// is 0.26 seconds later than the regular berserker's.
			GetUnitInfo(EUnitID.C_Rebel_BERSERKER).SoundEvt("dead", 0.01f, "Sounds/Unit/SnowMonster_DeathRoar2");
			GetUnitInfo(EUnitID.C_Rebel_BERSERKER).SoundEvt("attack", 0.67f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");

			// The rebel sword dancer keeps the sword dancer's "deadly swing" and "attack" times
			// but uses a different grunt clip at 0.21, and it has no "attack2" lines.
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("dead", 0.01f, "Sounds/Unit/Troll01_Grunt4");
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("deadly swing", 0.18f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("deadly swing", 0.21f, "Sounds/Unit/Troll01_Grunt1");
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("deadly swing", 0.58f, "Sounds/Unit/Magic_SpellImpact28"); 
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("attack", 0.42f, "Sounds/Unit/Cartoon-Foley_Swish_VeryFt_");
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("attack", 0.47f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			// Its "sword dance" has no 0.12 voice, so only the blade ring starts at 0.12. The 0.18
			// and 0.72 cues match the other sword dancers.
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("sword dance", 0.12f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("sword dance", 0.18f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).SoundEvt("sword dance", 0.72f, "Sounds/Unit/Magic_SpellImpact13");

			// The rebel demolisher fires its swish at 0.63, which is 0.06 seconds later than the
			// 0.57 used by the C_ and P_ demolishers.
			GetUnitInfo(EUnitID.C_Rebel_DEMOLISHER).SoundEvt("dead", 0.01f, "Sounds/Unit/SnowMonster_DeathRoar2");
			GetUnitInfo(EUnitID.C_Rebel_DEMOLISHER).SoundEvt("attack", 0.63f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");

			// The bandit swordsman reuses the swordsman's slash clip and 0.41 timing. Only its
			// death clip is its own.
			GetUnitInfo(EUnitID.C_Bandit_SWORDSMAN).SoundEvt("attack",     0.41f,							"Sounds/Unit/Sword_Impact_Slash_Whoosh"	);
			GetUnitInfo(EUnitID.C_Bandit_SWORDSMAN).SoundEvt("dead",       0.01f,							"Sounds/Unit/dog_yelp"					);

			// The ranged shot is delayed 1.2 seconds, much later than the melee cues. The release
			// sound is tied to a late point in the attack animation, not to its start.
			GetUnitInfo(EUnitID.C_ARCHER).SoundEvt("attack", 1.2f, "Sounds/Unit/Cartoon_Ruler_Twang_07");
			// The archer's death and victory voices both start at 0.01, each at the start of its
			// own animation.
			GetUnitInfo(EUnitID.C_ARCHER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_hurt9");
			GetUnitInfo(EUnitID.C_ARCHER).SoundEvt("victory", 0.01f, "Sounds/voiceover/female_small_laugh3");
			// M_ARCHER keeps the archer's 1.2 second release but uses a different death voice and
			// registers no "victory" cue.
			GetUnitInfo(EUnitID.M_ARCHER).SoundEvt("attack", 1.2f, "Sounds/Unit/Cartoon_Ruler_Twang_07");
			GetUnitInfo(EUnitID.M_ARCHER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_small_death");

			// The drill shooter's shot comes at 0.67, well before the archer's 1.2. Its death and
			// victory voices are the same clips as the archer's.
			GetUnitInfo(EUnitID.C_DRILLSHOOTER).SoundEvt("attack", 0.67f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_DRILLSHOOTER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_hurt9");
			GetUnitInfo(EUnitID.C_DRILLSHOOTER).SoundEvt("victory", 0.01f, "Sounds/voiceover/female_small_laugh3");

			// The literal 1f is the float 1.0, so the arc shooter's release sounds one second into
			// its attack.
			GetUnitInfo(EUnitID.C_ARCSHOOTER).SoundEvt("attack", 1f, "Sounds/Unit/Bow_Arrow_Release_Whoosh");
			GetUnitInfo(EUnitID.C_ARCSHOOTER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_hurt9");
			GetUnitInfo(EUnitID.C_ARCSHOOTER).SoundEvt("victory", 0.01f, "Sounds/voiceover/female_small_laugh3");

			// The auger shooter layers two attack cues, a weapon draw at 0.6 and a blast at 0.96,
			// which are 0.36 seconds apart. Moving one without the other changes that gap.
			GetUnitInfo(EUnitID.C_AUGERSHOOTER).SoundEvt("attack", 0.6f, "Sounds/Unit/Gun_DrawSelect_Weapon11");
			GetUnitInfo(EUnitID.C_AUGERSHOOTER).SoundEvt("attack", 0.96f, "Sounds/Unit/Magic_SpiritBlast03");
			GetUnitInfo(EUnitID.C_AUGERSHOOTER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_hurt9");
			// Its victory voice waits 0.34 seconds instead of starting at 0.01.
			GetUnitInfo(EUnitID.C_AUGERSHOOTER).SoundEvt("victory", 0.34f, "Sounds/voiceover/female_grunt2");
			// The P_ auger shooter repeats the C_ block's four cues with the same clips and
			// delays.
			GetUnitInfo(EUnitID.P_AUGERSHOOTER).SoundEvt("attack", 0.6f, "Sounds/Unit/Gun_DrawSelect_Weapon11");
			GetUnitInfo(EUnitID.P_AUGERSHOOTER).SoundEvt("attack", 0.96f, "Sounds/Unit/Magic_SpiritBlast03");
			GetUnitInfo(EUnitID.P_AUGERSHOOTER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_hurt9");
			GetUnitInfo(EUnitID.P_AUGERSHOOTER).SoundEvt("victory", 0.34f, "Sounds/voiceover/female_grunt2");

			// The hawkeye's plain attack releases at 1.16 seconds, 0.04 earlier than the archer's
			// 1.2.
			GetUnitInfo(EUnitID.C_HAWKEYE).SoundEvt("attack", 1.16f, "Sounds/Unit/Bow_Arrow_Release_Whoosh");
			// The "sniping" cues run 0.01 (sight on), 0.71 (voice), then 0.72 (hawk cry), so the
			// cry follows the voice by 0.01 seconds.
			GetUnitInfo(EUnitID.C_HAWKEYE).SoundEvt("sniping", 0.01f, "Sounds/Unit/LaserSight_On1");
			GetUnitInfo(EUnitID.C_HAWKEYE).SoundEvt("sniping", 0.71f, "Sounds/voiceover/femal_male_grunt1");
			GetUnitInfo(EUnitID.C_HAWKEYE).SoundEvt("sniping", 0.72f, "Sounds/Unit/Bird_Hawk");
			// "dead" and "victory" load the same grunt clip, at 0.01 and 0.35.
			GetUnitInfo(EUnitID.C_HAWKEYE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_grunt2");
			GetUnitInfo(EUnitID.C_HAWKEYE).SoundEvt("victory", 0.35f, "Sounds/voiceover/female_grunt2");
			// P_HAWKEYE repeats all six C_ hawkeye cues with the same clips and delays.
			GetUnitInfo(EUnitID.P_HAWKEYE).SoundEvt("attack", 1.16f, "Sounds/Unit/Bow_Arrow_Release_Whoosh");
			GetUnitInfo(EUnitID.P_HAWKEYE).SoundEvt("sniping", 0.01f, "Sounds/Unit/LaserSight_On1");
			GetUnitInfo(EUnitID.P_HAWKEYE).SoundEvt("sniping", 0.71f, "Sounds/voiceover/femal_male_grunt1");
			GetUnitInfo(EUnitID.P_HAWKEYE).SoundEvt("sniping", 0.72f, "Sounds/Unit/Bird_Hawk");
			GetUnitInfo(EUnitID.P_HAWKEYE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_grunt2");
			GetUnitInfo(EUnitID.P_HAWKEYE).SoundEvt("victory", 0.35f, "Sounds/voiceover/female_grunt2");

			// The stinger's attack uses the hawkeye's 1.16 second release time with its own bow
			// clip.
			GetUnitInfo(EUnitID.C_STINGER).SoundEvt("attack", 1.16f, "Sounds/Unit/1019_Fight-Bow_Arr_63");
			GetUnitInfo(EUnitID.C_STINGER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			GetUnitInfo(EUnitID.C_STINGER).SoundEvt("victory", 0.01f, "Sounds/voiceover/male_grunt11");
			GetUnitInfo(EUnitID.P_STINGER).SoundEvt("attack", 1.16f, "Sounds/Unit/1019_Fight-Bow_Arr_63");
			GetUnitInfo(EUnitID.P_STINGER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			GetUnitInfo(EUnitID.P_STINGER).SoundEvt("victory", 0.01f, "Sounds/voiceover/male_grunt11");

			// The interceptor's basic attack loads the same clip as each "supporting fire" shot
			// and plays it at 0.67, the same delay as the drill shooter's attack.
			GetUnitInfo(EUnitID.C_INTERCEPTOR).SoundEvt("attack", 0.67f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			// "supporting fire" is a voice at 0.23 followed by five identical shots at 0.54, 0.64,
			// 0.74, 0.84 and 0.94, one every 0.1 seconds. Adding or removing a shot changes the
			// burst length in 0.1-second steps.
			GetUnitInfo(EUnitID.C_INTERCEPTOR).SoundEvt("supporting fire", 0.23f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.C_INTERCEPTOR).SoundEvt("supporting fire", 0.54f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_INTERCEPTOR).SoundEvt("supporting fire", 0.64f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_INTERCEPTOR).SoundEvt("supporting fire", 0.74f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_INTERCEPTOR).SoundEvt("supporting fire", 0.84f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_INTERCEPTOR).SoundEvt("supporting fire", 0.94f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			// The death cue closes the C_ interceptor block. The P_ block below repeats all eight
			// of its cues.
			GetUnitInfo(EUnitID.C_INTERCEPTOR).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_INTERCEPTOR).SoundEvt("attack", 0.67f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.P_INTERCEPTOR).SoundEvt("supporting fire", 0.23f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.P_INTERCEPTOR).SoundEvt("supporting fire", 0.54f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.P_INTERCEPTOR).SoundEvt("supporting fire", 0.64f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.P_INTERCEPTOR).SoundEvt("supporting fire", 0.74f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.P_INTERCEPTOR).SoundEvt("supporting fire", 0.84f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.P_INTERCEPTOR).SoundEvt("supporting fire", 0.94f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.P_INTERCEPTOR).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");

			// The tutorial archer keeps the archer's clip and 1.2 second release. Only the death
			// clip differs.
			GetUnitInfo(EUnitID.C_tutorial_ARCHER).SoundEvt("attack", 1.2f, "Sounds/Unit/Cartoon_Ruler_Twang_07");
			GetUnitInfo(EUnitID.C_tutorial_ARCHER).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt8");

			// The rebel archer also fires at 1.2 and registers no "victory" cue.
			GetUnitInfo(EUnitID.C_Rebel_ARCHER).SoundEvt("attack", 1.2f, "Sounds/Unit/Cartoon_Ruler_Twang_07");
			GetUnitInfo(EUnitID.C_Rebel_ARCHER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_grunt1");

			// The rebel drill shooter fires at 1 second, 0.33 seconds later than the 0.67 the C_
			// drill shooter uses.
			GetUnitInfo(EUnitID.C_Rebel_DRILLSHOOTER).SoundEvt("attack", 1f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_Rebel_DRILLSHOOTER).SoundEvt("dead", 0.01f, "Sounds/Unit/Alien_Small_Grunt5");

			// The rebel arc shooter keeps the arc shooter's clip and its one second delay.
			GetUnitInfo(EUnitID.C_Rebel_ARCSHOOTER).SoundEvt("attack", 1f, "Sounds/Unit/Bow_Arrow_Release_Whoosh");
			GetUnitInfo(EUnitID.C_Rebel_ARCSHOOTER).SoundEvt("dead", 0.01f, "Sounds/Unit/Male_SS_R_Death2");

			// The rebel auger shooter keeps the 0.6 and 0.96 attack pair of the other auger
			// shooters.
			GetUnitInfo(EUnitID.C_Rebel_AUGERSHOOTER).SoundEvt("attack", 0.6f, "Sounds/Unit/Gun_DrawSelect_Weapon11");
			GetUnitInfo(EUnitID.C_Rebel_AUGERSHOOTER).SoundEvt("attack", 0.96f, "Sounds/Unit/Magic_SpiritBlast03");
			GetUnitInfo(EUnitID.C_Rebel_AUGERSHOOTER).SoundEvt("dead", 0.01f, "Sounds/Unit/Alien_Small_Grunt5");
			// This unit registers two "dead" cues at the same 0.01 delay, so both clips are keyed
			// to start together.
			GetUnitInfo(EUnitID.C_Rebel_AUGERSHOOTER).SoundEvt("dead", 0.01f, "Sounds/Unit/Footstep_Giant1");

			// The rebel hawkeye matches the hawkeye's attack and victory entries and its death
			// timing, but it uses a different death clip and adds one extra "sniping" layer.
			GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).SoundEvt("attack", 1.16f, "Sounds/Unit/Bow_Arrow_Release_Whoosh");
			GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).SoundEvt("sniping", 0.01f, "Sounds/Unit/LaserSight_On1");
			GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).SoundEvt("sniping", 0.71f, "Sounds/voiceover/femal_male_grunt1");
			// This second 0.71 cue starts together with the voice above it, so the rebel "sniping"
			// has four cues instead of three.
			GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).SoundEvt("sniping", 0.71f, "Sounds/voiceover/female_inhale");
			GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).SoundEvt("sniping", 0.72f, "Sounds/Unit/Bird_Hawk");
			GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_grunt1");
			GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).SoundEvt("victory", 0.35f, "Sounds/voiceover/female_grunt2");

			// The rebel stinger keeps the 1.16 release and has no "victory" cue.
			GetUnitInfo(EUnitID.C_Rebel_STINGER).SoundEvt("attack", 1.16f, "Sounds/Unit/1019_Fight-Bow_Arr_63");
			GetUnitInfo(EUnitID.C_Rebel_STINGER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_grunt1");

			GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).SoundEvt("attack", 0.67f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			// The rebel interceptor has the five-shot burst but no voice cue at 0.23.
			GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).SoundEvt("supporting fire", 0.54f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).SoundEvt("supporting fire", 0.64f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).SoundEvt("supporting fire", 0.74f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).SoundEvt("supporting fire", 0.84f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).SoundEvt("supporting fire", 0.94f, "Sounds/Unit/Magic_SpiritBlast_Ricochet4");
			GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).SoundEvt("dead", 0.01f, "Sounds/Unit/Alien_Small_Grunt5");

			// The defender's swish lands at 0.58 on both attack keys. The same clip and delay
			// recur in the paladin, smasher, guardian and dreadnaught blocks.
			GetUnitInfo(EUnitID.C_DEFENDER).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_DEFENDER).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_DEFENDER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			// M_DEFENDER repeats the defender's three cues exactly.
			GetUnitInfo(EUnitID.M_DEFENDER).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.M_DEFENDER).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.M_DEFENDER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");

			// The protector swings earlier, at 0.35, with a swipe clip instead of the defender's
			// bat swish.
			GetUnitInfo(EUnitID.C_PROTECTOR).SoundEvt("attack", 0.35f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_PROTECTOR).SoundEvt("attack2", 0.35f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_PROTECTOR).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			// The paladin keeps the defender's 0.58 swish on both attack keys, and its death clip
			// is its own.
			GetUnitInfo(EUnitID.C_PALADIN).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_PALADIN).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_PALADIN).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt2");

			GetUnitInfo(EUnitID.C_SMASHER).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_SMASHER).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_SMASHER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			// The smasher adds a "victory" voice at 0.01 to the defender-style set. P_SMASHER
			// below repeats all four cues.
			GetUnitInfo(EUnitID.C_SMASHER).SoundEvt("victory", 0.01f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.P_SMASHER).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_SMASHER).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_SMASHER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			GetUnitInfo(EUnitID.P_SMASHER).SoundEvt("victory", 0.01f, "Sounds/voiceover/male_grunt4");

			// The suppressor's swipe is at 0.3, 0.05 seconds earlier than the protector's 0.35,
			// and it uses the same clip.
			GetUnitInfo(EUnitID.C_SUPPRESSOR).SoundEvt("attack", 0.3f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_SUPPRESSOR).SoundEvt("attack2", 0.3f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_SUPPRESSOR).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_breathing2");
			// "shield dash" pairs a low voice at 0.13 with a metal hit at 0.2, 0.07 seconds later.
			GetUnitInfo(EUnitID.C_SUPPRESSOR).SoundEvt("shield dash", 0.13f, "Sounds/voiceover/femal_male_grunt_low");
			GetUnitInfo(EUnitID.C_SUPPRESSOR).SoundEvt("shield dash", 0.2f, "Sounds/Unit/Hit_MetalRobotPunch2");
			GetUnitInfo(EUnitID.P_SUPPRESSOR).SoundEvt("attack", 0.3f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.P_SUPPRESSOR).SoundEvt("attack2", 0.3f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.P_SUPPRESSOR).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_breathing2");
			// This P_ shield dash voice is at 0.1 while its C_ counterpart uses 0.13. The two
			// copies are not identical.
			GetUnitInfo(EUnitID.P_SUPPRESSOR).SoundEvt("shield dash", 0.1f, "Sounds/voiceover/femal_male_grunt_low");
			GetUnitInfo(EUnitID.P_SUPPRESSOR).SoundEvt("shield dash", 0.2f, "Sounds/Unit/Hit_MetalRobotPunch2");

			// The guardian and dreadnaught blocks, both C_ and P_, use the defender's three cues
			// unchanged.
			GetUnitInfo(EUnitID.C_GUARDIAN).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_GUARDIAN).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_GUARDIAN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			GetUnitInfo(EUnitID.P_GUARDIAN).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_GUARDIAN).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_GUARDIAN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");

			GetUnitInfo(EUnitID.C_DREADNAUGHT).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_DREADNAUGHT).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_DREADNAUGHT).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			GetUnitInfo(EUnitID.P_DREADNAUGHT).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_DREADNAUGHT).SoundEvt("attack2", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_DREADNAUGHT).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			
			// The tutorial defender has only "attack" at 0.58 and a crab cry on death. It
			// registers no "attack2".
			GetUnitInfo(EUnitID.C_tutorial_DEFENDER).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_tutorial_DEFENDER).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt1");

			// The rebel defender keeps the defender's attack and death entries and has no
			// "attack2".
			GetUnitInfo(EUnitID.C_Rebel_DEFENDER).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_Rebel_DEFENDER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			// The rebel protector attacks with a grunt call at 0.27 instead of a weapon swipe,
			// 0.08 seconds earlier than the protector's 0.35.
			GetUnitInfo(EUnitID.C_Rebel_PROTECTOR).SoundEvt("attack", 0.27f, "Sounds/Unit/Rhinosaur_GruntCall4");
			GetUnitInfo(EUnitID.C_Rebel_PROTECTOR).SoundEvt("dead", 0.01f, "Sounds/Unit/Rhinosaur_HurtGrowl3");
			// Its "victory" cue is a swipe at 0.1, the same clip the C_ protector uses for its
			// attacks.
			GetUnitInfo(EUnitID.C_Rebel_PROTECTOR).SoundEvt("victory", 0.1f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_Rebel_PALADIN).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_Rebel_PALADIN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt7");
			// The rebel suppressor keeps the 0.3 swipe and the 0.2 metal hit. Its dash voice is a
			// grunt call at 0.1, the same time as the P_ suppressor's voice.
			GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).SoundEvt("attack", 0.3f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).SoundEvt("dead", 0.01f, "Sounds/Unit/Rhinosaur_HurtGrowl3");
			GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).SoundEvt("shield dash",0.1f,"Sounds/Unit/Rhinosaur_GruntCall4");
			GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).SoundEvt("shield dash", 0.2f, "Sounds/Unit/Hit_MetalRobotPunch2");
			// Its victory is the same 0.1 swipe as the rebel protector's.
			GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).SoundEvt("victory", 0.1f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");

			// "run" gets two squeaks at 0.21 and 0.47, 0.26 seconds apart. They line up with
			// points in the run animation rather than with a timer.
			GetUnitInfo(EUnitID.C_Rebel_SMASHER).SoundEvt("attack", 0.15f, "Sounds/Unit/Creak_MetalSignSqueak04");
			// The rebel smasher's "attack" opens with a squeak at 0.15, and the bat swish follows
			// at 0.58, 0.43 seconds later.
			GetUnitInfo(EUnitID.C_Rebel_SMASHER).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_Rebel_SMASHER).SoundEvt("run", 0.21f, "Sounds/Unit/Creak_MetalSignSqueak04");
			GetUnitInfo(EUnitID.C_Rebel_SMASHER).SoundEvt("run", 0.47f, "Sounds/Unit/Creak_MetalSignSqueak04");
			GetUnitInfo(EUnitID.C_Rebel_SMASHER).SoundEvt("dead", 0.01f, "Sounds/Unit/Creak_MetalSignSqueak04");
			// "dead" runs from an immediate creak to a metal hit 0.73 seconds later (0.74 minus
			// 0.01).
			GetUnitInfo(EUnitID.C_Rebel_SMASHER).SoundEvt("dead", 0.74f, "Sounds/Unit/Hit_MetalLamp");
			// The two servo cues on "victory" are 1.22 seconds apart (0.65 and 1.87).
			GetUnitInfo(EUnitID.C_Rebel_SMASHER).SoundEvt("victory", 0.65f, "Sounds/Unit/crusher_servo");
			GetUnitInfo(EUnitID.C_Rebel_SMASHER).SoundEvt("victory", 1.87f, "Sounds/Unit/crusher_servo");

			// The mage's attack sound waits 1.87 seconds. M_MAGE and the rebel mage use the same
			// delay, while the tutorial mage fires at 0.87.
			GetUnitInfo(EUnitID.C_MAGE).SoundEvt("attack", 1.87f, "Sounds/Unit/FireballSwoosh01");
			GetUnitInfo(EUnitID.C_MAGE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt5");
			GetUnitInfo(EUnitID.C_MAGE).SoundEvt("victory", 0.01f, "Sounds/voiceover/female_laugh1");
			GetUnitInfo(EUnitID.M_MAGE).SoundEvt("attack", 1.87f, "Sounds/Unit/FireballSwoosh01");
			GetUnitInfo(EUnitID.M_MAGE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt5");
			// The fire mage attack begins with an appear cue at 0.5. The black mage, fire master
			// and rebel fire mages all begin at that same delay.
			GetUnitInfo(EUnitID.C_FIREMAGE).SoundEvt("attack", 0.5f, "Sounds/Unit/Magic_Appear01");
			// The fire mage attack spans 0.5, 1.6 and 2.58 seconds, so the voice comes about a
			// second after the fireball forms.
			GetUnitInfo(EUnitID.C_FIREMAGE).SoundEvt("attack", 1.6f, "Sounds/Unit/Fireball_Form1");
			GetUnitInfo(EUnitID.C_FIREMAGE).SoundEvt("attack", 2.58f, "Sounds/voiceover/female_small_huh");
			GetUnitInfo(EUnitID.C_FIREMAGE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt6");
			// The black mage keeps the fire mage's 0.5 and 1.6 cues, has no third voice cue, and
			// adds a "victory" laugh.
			GetUnitInfo(EUnitID.C_BLACKMAGE).SoundEvt("attack", 0.5f, "Sounds/Unit/Magic_Appear01");
			GetUnitInfo(EUnitID.C_BLACKMAGE).SoundEvt("attack", 1.6f, "Sounds/Unit/Fireball_Form1");
			GetUnitInfo(EUnitID.C_BLACKMAGE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt7");
			GetUnitInfo(EUnitID.C_BLACKMAGE).SoundEvt("victory", 0.01f, "Sounds/voiceover/female_laugh2");
			// The fire master's voice comes last at 3.3 seconds, 1.7 seconds after the 1.6
			// fireball cue and later than the fire mage's 2.58.
			GetUnitInfo(EUnitID.C_FIREMASTER).SoundEvt("attack", 0.5f, "Sounds/Unit/doom_caster_ignite");
			GetUnitInfo(EUnitID.C_FIREMASTER).SoundEvt("attack", 1.6f, "Sounds/Unit/Fireball_Form1");
			GetUnitInfo(EUnitID.C_FIREMASTER).SoundEvt("attack", 3.3f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.C_FIREMASTER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh1");
			// P_FIREMASTER repeats the C_ fire master block cue for cue.
			GetUnitInfo(EUnitID.P_FIREMASTER).SoundEvt("attack", 0.5f, "Sounds/Unit/doom_caster_ignite");
			GetUnitInfo(EUnitID.P_FIREMASTER).SoundEvt("attack", 1.6f, "Sounds/Unit/Fireball_Form1");
			GetUnitInfo(EUnitID.P_FIREMASTER).SoundEvt("attack", 3.3f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.P_FIREMASTER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh1");

			// The silencer's "attack" bubble at 0.47 and its "silence" voice at 0.411 are on
			// different keys.
			GetUnitInfo(EUnitID.C_SILENCER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.C_SILENCER).SoundEvt("attack", 0.47f, "Sounds/Unit/Underwater_Bubbles1");
			// The delay 0.411f keeps three decimals, as written.
			GetUnitInfo(EUnitID.C_SILENCER).SoundEvt("silence", 0.411f, "Sounds/voiceover/male_grunt9");
			// P_SILENCER repeats all three silencer cues, including the three-decimal 0.411 delay.
			GetUnitInfo(EUnitID.P_SILENCER).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_SILENCER).SoundEvt("attack", 0.47f, "Sounds/Unit/Underwater_Bubbles1");
			GetUnitInfo(EUnitID.P_SILENCER).SoundEvt("silence", 0.411f, "Sounds/voiceover/male_grunt9");

			// Two cues share 2.41f, so the demon sound and the laugh are registered to start at
			// the same moment.
			GetUnitInfo(EUnitID.C_DEATHBRINGER).SoundEvt("attack", 0.45f, "Sounds/Unit/MagicSpell_LevitationOn1");
			GetUnitInfo(EUnitID.C_DEATHBRINGER).SoundEvt("attack", 2.41f, "Sounds/Unit/DarkMagic_DemonAppear3");
			GetUnitInfo(EUnitID.C_DEATHBRINGER).SoundEvt("attack", 2.41f, "Sounds/voiceover/female_small_laugh3");
			// The deathbringer's "victory" cue waits 0.2 seconds. P_DEATHBRINGER below repeats all
			// five cues.
			GetUnitInfo(EUnitID.C_DEATHBRINGER).SoundEvt("victory", 0.2f, "Sounds/Unit/Hit_HandPat_Frisk3");
			GetUnitInfo(EUnitID.C_DEATHBRINGER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_suprise2");
			GetUnitInfo(EUnitID.P_DEATHBRINGER).SoundEvt("attack", 0.45f, "Sounds/Unit/MagicSpell_LevitationOn1");
			GetUnitInfo(EUnitID.P_DEATHBRINGER).SoundEvt("attack", 2.41f, "Sounds/Unit/DarkMagic_DemonAppear3");
			GetUnitInfo(EUnitID.P_DEATHBRINGER).SoundEvt("attack", 2.41f, "Sounds/voiceover/female_small_laugh3");
			GetUnitInfo(EUnitID.P_DEATHBRINGER).SoundEvt("victory", 0.2f, "Sounds/Unit/Hit_HandPat_Frisk3");
			GetUnitInfo(EUnitID.P_DEATHBRINGER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_suprise2");

			// The doomcaster death voice is the only cue in its block on a key other than
			// "attack".
			GetUnitInfo(EUnitID.C_DOOMCASTER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt3");
			// Two clips start together at 0.01, and the attack ends with a swing at 5.33. That
			// makes this cue list span over five seconds of one "attack" animation.
			GetUnitInfo(EUnitID.C_DOOMCASTER).SoundEvt("attack", 0.01f, "Sounds/Unit/doom_caster_ignite");
			GetUnitInfo(EUnitID.C_DOOMCASTER).SoundEvt("attack", 0.01f, "Sounds/Unit/Siren_Police_Distant_Loop2");
			// After the paired start at 0.01, a laugh comes at 1.5 seconds and another at 5.1, 3.6
			// seconds later.
			GetUnitInfo(EUnitID.C_DOOMCASTER).SoundEvt("attack", 1.5f, "Sounds/voiceover/female_laugh1");
			GetUnitInfo(EUnitID.C_DOOMCASTER).SoundEvt("attack", 5.1f, "Sounds/voiceover/female_laugh4");
			GetUnitInfo(EUnitID.C_DOOMCASTER).SoundEvt("attack", 5.33f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			// The P_ doomcaster and the rebel doomcaster further down both repeat this attack
			// timeline exactly: 0.01, 0.01, 1.5, 5.1, 5.33.
			GetUnitInfo(EUnitID.P_DOOMCASTER).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt3");
			GetUnitInfo(EUnitID.P_DOOMCASTER).SoundEvt("attack", 0.01f, "Sounds/Unit/doom_caster_ignite");
			GetUnitInfo(EUnitID.P_DOOMCASTER).SoundEvt("attack", 0.01f, "Sounds/Unit/Siren_Police_Distant_Loop2");
			GetUnitInfo(EUnitID.P_DOOMCASTER).SoundEvt("attack", 1.5f, "Sounds/voiceover/female_laugh1");
			GetUnitInfo(EUnitID.P_DOOMCASTER).SoundEvt("attack", 5.1f, "Sounds/voiceover/female_laugh4");
			GetUnitInfo(EUnitID.P_DOOMCASTER).SoundEvt("attack", 5.33f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");

			// The tutorial mage's fireball comes at 0.87, one second before the 1.87 used by the
			// regular and rebel mages.
			GetUnitInfo(EUnitID.C_tutorial_MAGE).SoundEvt("attack", 0.87f, "Sounds/Unit/FireballSwoosh01");
			GetUnitInfo(EUnitID.C_tutorial_MAGE).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt8");
			GetUnitInfo(EUnitID.C_Rebel_MAGE).SoundEvt("attack", 1.87f, "Sounds/Unit/FireballSwoosh01");
			GetUnitInfo(EUnitID.C_Rebel_MAGE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_breathing2");
			// The rebel black mage uses a different attack clip from the black mage and has no
			// "victory" cue.
			GetUnitInfo(EUnitID.C_Rebel_BLACKMAGE).SoundEvt("attack", 1.52f, "Sounds/Unit/Magic_AirEnergyShot1");
			// These two "attack" cues are listed out of time order (1.52, then 1.48). Here, and in
			// other blocks, entries are not kept sorted by delay.
			GetUnitInfo(EUnitID.C_Rebel_BLACKMAGE).SoundEvt("attack", 1.48f, "Sounds/voiceover/femal_male_grunt_low");
			GetUnitInfo(EUnitID.C_Rebel_BLACKMAGE).SoundEvt("dead", 0.01f, "Sounds/Unit/female_grunt1");
			// The rebel fire mage keeps the 0.5 and 1.6 cues and places its third cue at 3.3, the
			// fire master's timing. The clip at 3.3 is also its death clip.
			GetUnitInfo(EUnitID.C_Rebel_FIREMAGE).SoundEvt("attack", 0.5f, "Sounds/Unit/Magic_Appear01");
			GetUnitInfo(EUnitID.C_Rebel_FIREMAGE).SoundEvt("attack", 1.6f, "Sounds/Unit/Fireball_Form1");
			GetUnitInfo(EUnitID.C_Rebel_FIREMAGE).SoundEvt("attack", 3.3f, "Sounds/Unit/Alien_Small_Grunt5");
			GetUnitInfo(EUnitID.C_Rebel_FIREMAGE).SoundEvt("dead", 0.01f, "Sounds/Unit/Alien_Small_Grunt5");
			// The rebel fire master keeps the fire master's 0.5, 1.6 and 3.3 timeline but uses its
			// own clips at 3.3 and on death.
			GetUnitInfo(EUnitID.C_Rebel_FIREMASTER).SoundEvt("attack", 0.5f, "Sounds/Unit/doom_caster_ignite");
			GetUnitInfo(EUnitID.C_Rebel_FIREMASTER).SoundEvt("attack", 1.6f, "Sounds/Unit/Fireball_Form1");
			GetUnitInfo(EUnitID.C_Rebel_FIREMASTER).SoundEvt("attack", 3.3f, "Sounds/Unit/Troll01_Grunt1");
			GetUnitInfo(EUnitID.C_Rebel_FIREMASTER).SoundEvt("dead", 0.01f, "Sounds/Unit/Troll01_Grunt4");

			// The rebel silencer keeps the 0.47 attack but places "silence" at 0.44 with a swing
			// clip, 0.029 seconds later than the 0.411 voice the other silencers use.
			GetUnitInfo(EUnitID.C_Rebel_SILENCER).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt8");
			GetUnitInfo(EUnitID.C_Rebel_SILENCER).SoundEvt("attack", 0.47f, "Sounds/Unit/Underwater_Bubbles1");
			GetUnitInfo(EUnitID.C_Rebel_SILENCER).SoundEvt("silence", 0.44f, "Sounds/Unit/silencer_swing");
			// The rebel doomcaster has its own death clip, and its attack list is identical to the
			// other doomcasters'.
			GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt1");
			GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).SoundEvt("attack", 0.01f, "Sounds/Unit/doom_caster_ignite");
			GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).SoundEvt("attack", 0.01f, "Sounds/Unit/Siren_Police_Distant_Loop2");
			GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).SoundEvt("attack", 1.5f, "Sounds/voiceover/female_laugh1");
			GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).SoundEvt("attack", 5.1f, "Sounds/voiceover/female_laugh4");
			GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).SoundEvt("attack", 5.33f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");

			// The knight attack pairs two cues written out of time order. The 0.1F knight sound
			// plays first, and this 0.19 armour hit follows 0.09 seconds later.
			GetUnitInfo(EUnitID.C_KNIGHT).SoundEvt("attack", 0.19f, "Sounds/Unit/Sword_Hit_Armor_Shield_Hoow");
			// The literal 0.1F is the same float as 0.1f; the uppercase suffix has no other
			// meaning.
			GetUnitInfo(EUnitID.C_KNIGHT).SoundEvt("attack", 0.1F, "Sounds/Unit/knight_attack");
			// "turn" and "run flip" play the same snort at 0.5 seconds. Many of the later blocks
			// that use this snort repeat the pattern.
			GetUnitInfo(EUnitID.C_KNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_KNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			// "interval" uses the snort at 0.3, 0.2 seconds earlier than on "turn" and "run flip".
			GetUnitInfo(EUnitID.C_KNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_KNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			GetUnitInfo(EUnitID.M_KNIGHT).SoundEvt("attack", 0.19f, "Sounds/Unit/Sword_Hit_Armor_Shield_Hoow");
			GetUnitInfo(EUnitID.M_KNIGHT).SoundEvt("attack", 0.1F, "Sounds/Unit/knight_attack");
			// The M_ knight uses the knight animation names but swaps in its own clip set for
			// "turn", "run flip", "interval" and "dead".
			GetUnitInfo(EUnitID.M_KNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/pig_snort");
			GetUnitInfo(EUnitID.M_KNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/pig_snort");
			GetUnitInfo(EUnitID.M_KNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/pig_snort");
			GetUnitInfo(EUnitID.M_KNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/pig_sqeak");
			
			// The lancer attacks with an impact at 0.12. That is 0.07 seconds earlier than the
			// knight's 0.19, and there is no second attack cue.
			GetUnitInfo(EUnitID.C_LANCER).SoundEvt("attack", 0.12f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_LANCER).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_LANCER).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_LANCER).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_LANCER).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// The assault knight has the lancer's set plus a "run" gallop at 0.5. The other keys
			// and delays are unchanged.
			GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).SoundEvt("attack", 0.12f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// The dragon knight keeps the assault knight's keys and adds three leap keys, for nine
			// cues in all.
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("attack", 0.12f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			// The three leap animations each get one cue at 0.01, so each sound starts as its
			// phase begins.
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("leap ready", 0.01f, "Sounds/Unit/Horse_Baby_Whinny_Neigh_Dep");
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("leap fly", 0.01f, "Sounds/Unit/Flap_Wing08");
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("leap land", 0.01f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_DRAGONKNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// P_DRAGONKNIGHT repeats the nine C_ dragon knight cues with the same clips and
			// delays.
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("attack", 0.12f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("leap ready", 0.01f, "Sounds/Unit/Horse_Baby_Whinny_Neigh_Dep");
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("leap fly", 0.01f, "Sounds/Unit/Flap_Wing08");
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("leap land", 0.01f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_DRAGONKNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");

			// The striker's "attack" carries four cues: two voices and two impacts.
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("attack", 0.16f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("attack", 0.62f, "Sounds/voiceover/male_grunt9");
			// This block mixes voices (0.16, 0.62) and impacts (0.2, 0.64) in one "attack" list,
			// written out of time order. The sorted sequence is 0.16, 0.2, 0.62, 0.64.
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("attack", 0.2f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("attack", 0.64f, "Sounds/Unit/Magic_SpellImpact28");
			// From "turn" through "dead", the striker's entries match the assault knight's.
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// The C_ victory voice plays at 0.02 while the P_ copy below uses 0.35.
			GetUnitInfo(EUnitID.C_STRIKER).SoundEvt("victory", 0.02f, "Sounds/voiceover/male_grunt5");
			// P_STRIKER repeats the C_ striker's written order (0.16, 0.62, 0.2, 0.64) as well as
			// its times.
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("attack", 0.16f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("attack", 0.62f, "Sounds/voiceover/male_grunt9");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("attack", 0.2f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("attack", 0.64f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			GetUnitInfo(EUnitID.P_STRIKER).SoundEvt("victory", 0.35f, "Sounds/voiceover/male_grunt5");

			// The basher's impact lands at 0.2, the same delay as the striker's first impact.
			GetUnitInfo(EUnitID.C_BASHER).SoundEvt("attack", 0.2f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_BASHER).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_BASHER).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_BASHER).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			// "knockback" runs a gallop at 0.26 and then a punch at 0.53, 0.27 seconds apart.
			GetUnitInfo(EUnitID.C_BASHER).SoundEvt("knockback", 0.26f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.C_BASHER).SoundEvt("knockback", 0.53f, "Sounds/Unit/Punch_Super05");
			GetUnitInfo(EUnitID.C_BASHER).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_BASHER).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// P_BASHER repeats the eight C_ basher cues.
			GetUnitInfo(EUnitID.P_BASHER).SoundEvt("attack", 0.2f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.P_BASHER).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_BASHER).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_BASHER).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.P_BASHER).SoundEvt("knockback", 0.26f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.P_BASHER).SoundEvt("knockback", 0.53f, "Sounds/Unit/Punch_Super05");
			GetUnitInfo(EUnitID.P_BASHER).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_BASHER).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// The steel knight has the knight's 0.19 delay but only one attack cue, and no "run"
			// cue.
			GetUnitInfo(EUnitID.C_STEELKNIGHT).SoundEvt("attack", 0.19f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_STEELKNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_STEELKNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_STEELKNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_STEELKNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			GetUnitInfo(EUnitID.P_STEELKNIGHT).SoundEvt("attack", 0.19f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.P_STEELKNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_STEELKNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_STEELKNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.P_STEELKNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");

			// The rebel knight matches the steel knight's five cues exactly.
			GetUnitInfo(EUnitID.C_Rebel_KNIGHT).SoundEvt("attack", 0.19f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_Rebel_KNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_KNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_KNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_KNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// The C_Rebel_LANCEER block matches the lancer's five entries exactly.
			GetUnitInfo(EUnitID.C_Rebel_LANCEER).SoundEvt("attack", 0.12f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_Rebel_LANCEER).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_LANCEER).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_LANCEER).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_LANCEER).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// The rebel assault knight matches the assault knight's six entries.
			GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).SoundEvt("attack", 0.12f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).SoundEvt("turn", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).SoundEvt("run flip", 0.5f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).SoundEvt("interval", 0.3f, "Sounds/Unit/Horse_Lip_Flap_Blow_Snort_2");
			GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).SoundEvt("dead", 0.01f, "Sounds/Unit/Horses_Pony_Voca_40050001");
			// The rebel basher keeps the basher's attack, run and knockback timing. It swaps the
			// snort for a breath clip on "turn", "run flip" and "interval", and uses a growl on
			// death.
			GetUnitInfo(EUnitID.C_Rebel_BASHER).SoundEvt("attack", 0.2f, "Sounds/Unit/Magic_SpellImpact28");
			GetUnitInfo(EUnitID.C_Rebel_BASHER).SoundEvt("turn", 0.5f, "Sounds/Unit/GluttonBeast_Breath1");
			GetUnitInfo(EUnitID.C_Rebel_BASHER).SoundEvt("run flip", 0.5f, "Sounds/Unit/GluttonBeast_Breath1");
			GetUnitInfo(EUnitID.C_Rebel_BASHER).SoundEvt("run", 0.5f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.C_Rebel_BASHER).SoundEvt("knockback", 0.26f, "Sounds/Unit/ANIMAL_HORSE_GAL_FFX10024");
			GetUnitInfo(EUnitID.C_Rebel_BASHER).SoundEvt("knockback", 0.53f, "Sounds/Unit/Punch_Super05");
			GetUnitInfo(EUnitID.C_Rebel_BASHER).SoundEvt("interval", 0.3f, "Sounds/Unit/GluttonBeast_Breath1");
			GetUnitInfo(EUnitID.C_Rebel_BASHER).SoundEvt("dead", 0.01f, "Sounds/Unit/GluttonBeast_Growl");

			// The spearman's swish comes at 0.44. M_SPEARMAN and the rebel spearman use the same
			// delay, while the tutorial spearman uses 0.58.
			GetUnitInfo(EUnitID.C_SPEARMAN).SoundEvt("attack", 0.44f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_SPEARMAN).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt1");
			GetUnitInfo(EUnitID.M_SPEARMAN).SoundEvt("attack", 0.44f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.M_SPEARMAN).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt1");

			// This unit attacks through "throwing" with the cue at 1.03 seconds. It has no
			// "attack" cue at all.
			GetUnitInfo(EUnitID.C_JAVELINTHROWER).SoundEvt("throwing", 1.03f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_JAVELINTHROWER).SoundEvt("dead", 0.01f, "Sounds/Unit/ANIMAL_JAGUAR_BA_FFX10029");
			// The long spearman swings at 0.27 and shares its death clip with the javelin thrower.
			GetUnitInfo(EUnitID.C_LONGSPEARMAN).SoundEvt("attack", 0.27f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_LONGSPEARMAN).SoundEvt("dead", 0.01f, "Sounds/Unit/ANIMAL_JAGUAR_BA_FFX10029");
			// The spartan's swish lands at 0.47. P_SPARTAN repeats both cues.
			GetUnitInfo(EUnitID.C_SPARTAN).SoundEvt("attack", 0.47f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_SPARTAN).SoundEvt("dead", 0.01f, "Sounds/Unit/ANIMAL_JAGUAR_BA_FFX10029");
			GetUnitInfo(EUnitID.P_SPARTAN).SoundEvt("attack", 0.47f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_SPARTAN).SoundEvt("dead", 0.01f, "Sounds/Unit/ANIMAL_JAGUAR_BA_FFX10029");
			// The sweeper's attack starts with a hum at 0.21 and swings at 2.12, 1.91 seconds
			// later.
			GetUnitInfo(EUnitID.C_SWEEPER).SoundEvt("attack", 0.21f, "Sounds/Unit/Mystical_EnergySwordHumLoop4");
			GetUnitInfo(EUnitID.C_SWEEPER).SoundEvt("attack", 2.12f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_SWEEPER).SoundEvt("dead", 0.01f, "Sounds/Unit/ANIMAL_JAGUAR_BA_FFX10029");
			GetUnitInfo(EUnitID.P_SWEEPER).SoundEvt("attack", 0.21f, "Sounds/Unit/Mystical_EnergySwordHumLoop4");
			GetUnitInfo(EUnitID.P_SWEEPER).SoundEvt("attack", 2.12f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_SWEEPER).SoundEvt("dead", 0.01f, "Sounds/Unit/ANIMAL_JAGUAR_BA_FFX10029");
			// The executioner's basic swipe plays at 0.01 on both attack keys, at the start of
			// each animation.
			GetUnitInfo(EUnitID.C_EXECUTIONER).SoundEvt("attack", 0.01f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_EXECUTIONER).SoundEvt("attack2", 0.01f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_EXECUTIONER).SoundEvt("power swing", 0.36f, "Sounds/Unit/Whoosh_Deep05");
			// The "power swing" voice at 0.01 is written after the 0.36 whoosh. Entries stay in
			// written order here, not time order.
			GetUnitInfo(EUnitID.C_EXECUTIONER).SoundEvt("power swing", 0.01f, "Sounds/voiceover/powerswing");
			// The impact at 0.61 ends "power swing", 0.25 seconds after the 0.36 whoosh.
			GetUnitInfo(EUnitID.C_EXECUTIONER).SoundEvt("power swing", 0.61f, "Sounds/Unit/Magic_SpellImpact28"); 
			GetUnitInfo(EUnitID.C_EXECUTIONER).SoundEvt("dead", 0.01f, "Sounds/voiceover/executioner_death");
			GetUnitInfo(EUnitID.C_EXECUTIONER).SoundEvt("victory", 0.01f, "Sounds/Unit/Whoosh_Deep05");
			// P_EXECUTIONER repeats the C_ executioner's cues, including the written order of
			// "power swing".
			GetUnitInfo(EUnitID.P_EXECUTIONER).SoundEvt("attack", 0.01f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.P_EXECUTIONER).SoundEvt("attack2", 0.01f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.P_EXECUTIONER).SoundEvt("power swing", 0.36f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.P_EXECUTIONER).SoundEvt("power swing", 0.01f, "Sounds/voiceover/powerswing");
			GetUnitInfo(EUnitID.P_EXECUTIONER).SoundEvt("power swing", 0.61f, "Sounds/Unit/Magic_SpellImpact28"); 
			GetUnitInfo(EUnitID.P_EXECUTIONER).SoundEvt("dead", 0.01f, "Sounds/voiceover/executioner_death");
			GetUnitInfo(EUnitID.P_EXECUTIONER).SoundEvt("victory", 0.01f, "Sounds/Unit/Whoosh_Deep05");

			// The hastati has separate "throwing" and "pulling" keys at 0.14 and 0.2, in addition
			// to its 0.51 slash on both attack keys.
			GetUnitInfo(EUnitID.C_HASTATI).SoundEvt("throwing", 0.14f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_HASTATI).SoundEvt("pulling", 0.2f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.C_HASTATI).SoundEvt("attack", 0.51f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			GetUnitInfo(EUnitID.C_HASTATI).SoundEvt("attack2", 0.51f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			GetUnitInfo(EUnitID.C_HASTATI).SoundEvt("dead", 0.01f, "Sounds/Unit/ANIMAL_JAGUAR_BA_FFX10029");
			GetUnitInfo(EUnitID.P_HASTATI).SoundEvt("throwing", 0.14f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.P_HASTATI).SoundEvt("pulling", 0.2f, "Sounds/Unit/Sword_Shing_Quick_Rev");
			GetUnitInfo(EUnitID.P_HASTATI).SoundEvt("attack", 0.51f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			GetUnitInfo(EUnitID.P_HASTATI).SoundEvt("attack2", 0.51f, "Sounds/Unit/Sword_Impact_Slash_Whoosh");
			GetUnitInfo(EUnitID.P_HASTATI).SoundEvt("dead", 0.01f, "Sounds/Unit/ANIMAL_JAGUAR_BA_FFX10029");

			// The tutorial spearman uses 0.58 instead of the spearman's 0.44, and its death clip
			// is its own.
			GetUnitInfo(EUnitID.C_tutorial_SPEARMAN).SoundEvt("attack", 0.58f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_tutorial_SPEARMAN).SoundEvt("dead", 0.01f, "Sounds/Unit/ChickenClucks_AC04_75_5");

			// The rebel spearman matches the spearman's two cues exactly.
			GetUnitInfo(EUnitID.C_Rebel_SPEARMAN).SoundEvt("attack", 0.44f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_Rebel_SPEARMAN).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt1");
			GetUnitInfo(EUnitID.C_Rebel_LONGSPEARMAN).SoundEvt("attack", 0.27f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_Rebel_LONGSPEARMAN).SoundEvt("dead", 0.01f, "Sounds/Unit/Underwater_Bubbles2");
			// The rebel long spearman's "victory" cue comes at 0.36 seconds.
			GetUnitInfo(EUnitID.C_Rebel_LONGSPEARMAN).SoundEvt("victory", 0.36f, "Sounds/Unit/Toy_PopGun_Shot");
			// The rebel spartan's entries match the rebel smasher's except that the attack swish
			// comes at 0.47 instead of 0.58.
			GetUnitInfo(EUnitID.C_Rebel_SPARTAN).SoundEvt("attack", 0.15f, "Sounds/Unit/Creak_MetalSignSqueak04");
			GetUnitInfo(EUnitID.C_Rebel_SPARTAN).SoundEvt("attack", 0.47f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_Rebel_SPARTAN).SoundEvt("run", 0.21f, "Sounds/Unit/Creak_MetalSignSqueak04");
			GetUnitInfo(EUnitID.C_Rebel_SPARTAN).SoundEvt("run", 0.47f, "Sounds/Unit/Creak_MetalSignSqueak04");
			GetUnitInfo(EUnitID.C_Rebel_SPARTAN).SoundEvt("dead", 0.01f, "Sounds/Unit/Creak_MetalSignSqueak04");
			GetUnitInfo(EUnitID.C_Rebel_SPARTAN).SoundEvt("dead", 0.74f, "Sounds/Unit/Hit_MetalLamp");
			GetUnitInfo(EUnitID.C_Rebel_SPARTAN).SoundEvt("victory", 0.65f, "Sounds/Unit/crusher_servo");
			GetUnitInfo(EUnitID.C_Rebel_SPARTAN).SoundEvt("victory", 1.87f, "Sounds/Unit/crusher_servo");

			// The rebel executioner keeps the "power swing" whoosh and impact at 0.36 and 0.61 but
			// has no 0.01 voice, no "attack2" and no "victory".
			GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).SoundEvt("attack", 0.01f, "Sounds/Unit/Swish_WeaponSwing_Swipe1");
			GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).SoundEvt("power swing", 0.36f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).SoundEvt("power swing", 0.61f, "Sounds/Unit/Magic_SpellImpact28"); 
			GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).SoundEvt("dead", 0.01f, "Sounds/Unit/GoatBah_S08AN_112");
			// The goliath death runs in two parts, a cry at 0.01 and a stomp at 0.74, 0.73 seconds
			// apart.
			GetUnitInfo(EUnitID.C_GOLIATH).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_GOLIATH).SoundEvt("dead", 0.74f, "Sounds/Unit/Smash_DeepFootStomp11");
			// The goliath whoosh plays at 0.66 on both attack keys. The same 0.66 recurs on many
			// of the giant attacks below.
			GetUnitInfo(EUnitID.C_GOLIATH).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_GOLIATH).SoundEvt("attack2", 0.66f, "Sounds/Unit/Whoosh_Deep05");

			// M_GOLIATH repeats the goliath's four cues.
			GetUnitInfo(EUnitID.M_GOLIATH).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.M_GOLIATH).SoundEvt("dead", 0.74f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.M_GOLIATH).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.M_GOLIATH).SoundEvt("attack2", 0.66f, "Sounds/Unit/Whoosh_Deep05");

			GetUnitInfo(EUnitID.C_CYCLOPS).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			// The footstomp delay on "dead" differs between the giants (0.74, 0.85, 1.23, 1.94).
			// Each is tuned to its own death animation, so the values are not interchangeable.
			GetUnitInfo(EUnitID.C_CYCLOPS).SoundEvt("dead", 0.85f, "Sounds/Unit/Smash_DeepFootStomp11");
			// The cyclops uses 0.66 for "attack", but "attack2" gets two cues, a whoosh at 0.58
			// and a punch at 0.66, 0.08 seconds apart.
			GetUnitInfo(EUnitID.C_CYCLOPS).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_CYCLOPS).SoundEvt("attack2", 0.58f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_CYCLOPS).SoundEvt("attack2", 0.66f, "Sounds/Unit/Hit_MetalRobotPunch2");

			// The colossus death stomp waits 1.23 seconds, and its victory laugh starts at 0.01.
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("dead", 1.23f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("victory", 0.01f, "Sounds/Unit/colossus_laugh");
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			// The colossus "attack" adds a stomp at 0.82, 0.16 seconds after the 0.66 whoosh.
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("attack", 0.82f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("attack2", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			// The 0.05 swing cue opens "giant swing" and is the earliest of its three cues.
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("giant swing", 0.05f, "Sounds/Unit/colossus_swing");
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("giant swing", 0.3f, "Sounds/Unit/Swish_ClothingRustle04");
			// The swing at 0.24 is listed after the rustle at 0.3. In time order they play 0.05,
			// 0.24, 0.3.
			GetUnitInfo(EUnitID.C_COLOSSUS).SoundEvt("giant swing", 0.24f, "Sounds/Unit/Swish_SwingLavaFist");
			// P_COLOSSUS repeats all nine C_ colossus cues in the same written order.
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("dead", 1.23f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("victory", 0.01f, "Sounds/Unit/colossus_laugh");
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("attack", 0.82f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("attack2", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("giant swing", 0.05f, "Sounds/Unit/colossus_swing");
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("giant swing", 0.3f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.P_COLOSSUS).SoundEvt("giant swing", 0.24f, "Sounds/Unit/Swish_SwingLavaFist");

			// The gigantes death stomp uses 0.85, the same delay as the cyclops.
			GetUnitInfo(EUnitID.C_GIGANTES).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_GIGANTES).SoundEvt("dead", 0.85f, "Sounds/Unit/Smash_DeepFootStomp11");
			// The gigantes "attack" runs a whoosh at 0.88 and then two clips together at 0.94,
			// 0.06 seconds later.
			GetUnitInfo(EUnitID.C_GIGANTES).SoundEvt("attack", 0.88f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_GIGANTES).SoundEvt("attack", 0.94f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_GIGANTES).SoundEvt("attack", 0.94f, "Sounds/Unit/Crash_WoodBeam2");
			// The "attack2" whoosh comes at 0.6, 0.28 seconds earlier than the "attack" whoosh.
			GetUnitInfo(EUnitID.C_GIGANTES).SoundEvt("attack2", 0.6f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.P_GIGANTES).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.P_GIGANTES).SoundEvt("dead", 0.85f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.P_GIGANTES).SoundEvt("attack", 0.88f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.P_GIGANTES).SoundEvt("attack", 0.94f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.P_GIGANTES).SoundEvt("attack", 0.94f, "Sounds/Unit/Crash_WoodBeam2");
			GetUnitInfo(EUnitID.P_GIGANTES).SoundEvt("attack2", 0.6f, "Sounds/Unit/Whoosh_Deep05");

			// C_TITIAN's "victory" has two giant footsteps 0.46 seconds apart (0.34 and 0.8). The
			// stomper and rebel goliath reuse that pair.
			GetUnitInfo(EUnitID.C_TITIAN).SoundEvt("victory", 0.34f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_TITIAN).SoundEvt("victory", 0.8f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_TITIAN).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			// The death stomp is written 1f, one second after the start of "dead".
			GetUnitInfo(EUnitID.C_TITIAN).SoundEvt("dead", 1f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_TITIAN).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			// C_TITIAN's "attack2" is a punch at 0.73 rather than a whoosh. The stomper uses the
			// same cue.
			GetUnitInfo(EUnitID.C_TITIAN).SoundEvt("attack2", 0.73f, "Sounds/Unit/Punch_Super05");
			GetUnitInfo(EUnitID.C_ATLAS).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			// Atlas "dead" plays in three parts: 0.01, 1.03 and 1.94. The "victory" line sits
			// between them and does not split the dead cues.
			GetUnitInfo(EUnitID.C_ATLAS).SoundEvt("dead", 1.03f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_ATLAS).SoundEvt("victory", 0.1f, "Sounds/boss/athos_swing");
			GetUnitInfo(EUnitID.C_ATLAS).SoundEvt("dead", 1.94f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_ATLAS).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_ATLAS).SoundEvt("attack2", 0.66f, "Sounds/Unit/Whoosh_Deep05");

			// P_ATLAS repeats the C_ atlas block, including the victory line that sits between the
			// dead cues.
			GetUnitInfo(EUnitID.P_ATLAS).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.P_ATLAS).SoundEvt("dead", 1.03f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.P_ATLAS).SoundEvt("victory", 0.1f, "Sounds/boss/athos_swing");
			GetUnitInfo(EUnitID.P_ATLAS).SoundEvt("dead", 1.94f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.P_ATLAS).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.P_ATLAS).SoundEvt("attack2", 0.66f, "Sounds/Unit/Whoosh_Deep05");

			// The stomper adds an "earthquake" pair, a grunt at 0.21 and a stomp at 0.49, 0.28
			// seconds apart.
			GetUnitInfo(EUnitID.C_STOMPER).SoundEvt("victory", 0.34f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_STOMPER).SoundEvt("victory", 0.8f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_STOMPER).SoundEvt("earthquake", 0.21f, "Sounds/Unit/Male_SS_P_AttackGrunt2");
			GetUnitInfo(EUnitID.C_STOMPER).SoundEvt("earthquake", 0.49f, "Sounds/Unit/athos_stomp");
			GetUnitInfo(EUnitID.C_STOMPER).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_STOMPER).SoundEvt("dead", 0.86f, "Sounds/Unit/Smash_DeepFootStomp11");
			// The stomper's "attack" is at 0.51, 0.15 seconds earlier than the 0.66 many giants
			// use, and its "attack2" reuses C_TITIAN's 0.73 punch.
			GetUnitInfo(EUnitID.C_STOMPER).SoundEvt("attack", 0.51f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_STOMPER).SoundEvt("attack2", 0.73f, "Sounds/Unit/Punch_Super05");
			GetUnitInfo(EUnitID.P_STOMPER).SoundEvt("victory", 0.34f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.P_STOMPER).SoundEvt("victory", 0.8f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.P_STOMPER).SoundEvt("earthquake", 0.21f, "Sounds/Unit/Male_SS_P_AttackGrunt2");
			GetUnitInfo(EUnitID.P_STOMPER).SoundEvt("earthquake", 0.49f, "Sounds/Unit/athos_stomp");
			GetUnitInfo(EUnitID.P_STOMPER).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.P_STOMPER).SoundEvt("dead", 0.86f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.P_STOMPER).SoundEvt("attack", 0.51f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.P_STOMPER).SoundEvt("attack2", 0.73f, "Sounds/Unit/Punch_Super05");

			// The rebel goliath matches C_TITIAN's victory footsteps, its 1f death stomp and its
			// 0.66 attack, without "attack2".
			GetUnitInfo(EUnitID.C_Rebel_GOLIATH).SoundEvt("victory", 0.34f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_Rebel_GOLIATH).SoundEvt("victory", 0.8f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_Rebel_GOLIATH).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_Rebel_GOLIATH).SoundEvt("dead", 1f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Rebel_GOLIATH).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			// The rebel cyclops death stomp is at 0.17, 0.68 seconds earlier than the cyclops's
			// 0.85. Its "attack" follows the colossus pattern of 0.66 and 0.82.
			GetUnitInfo(EUnitID.C_Rebel_CYCLOPS).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_Rebel_CYCLOPS).SoundEvt("dead", 0.17f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Rebel_CYCLOPS).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_Rebel_CYCLOPS).SoundEvt("attack", 0.82f, "Sounds/Unit/Smash_DeepFootStomp11");
			// The rebel C_TITIAN entry uses the atlas death timeline of 0.01, 1.03 and 1.94
			// instead of C_TITIAN's 0.01 and 1f.
			GetUnitInfo(EUnitID.C_Rebel_TITIAN).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_Rebel_TITIAN).SoundEvt("dead", 1.03f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_Rebel_TITIAN).SoundEvt("dead", 1.94f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Rebel_TITIAN).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			// The rebel atlas matches the atlas death and attack cues, without "attack2" or
			// "victory".
			GetUnitInfo(EUnitID.C_Rebel_ATLAS).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_Rebel_ATLAS).SoundEvt("dead", 1.03f, "Sounds/Unit/Footstep_Giant1");
			GetUnitInfo(EUnitID.C_Rebel_ATLAS).SoundEvt("dead", 1.94f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Rebel_ATLAS).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");

			// The rebel colossus keeps the colossus death and attack cues unchanged.
			GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).SoundEvt("dead", 1.23f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).SoundEvt("attack", 0.82f, "Sounds/Unit/Smash_DeepFootStomp11");
			// Its "giant swing" has the 0.3 and 0.24 cues in the same unsorted order, but no 0.05
			// opening swing.
			GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).SoundEvt("giant swing", 0.3f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).SoundEvt("giant swing", 0.24f, "Sounds/Unit/Swish_SwingLavaFist");

			// The rebel gigantes has the rebel cyclops's four cues exactly.
			GetUnitInfo(EUnitID.C_Rebel_GIGANTES).SoundEvt("dead", 0.01f, "Sounds/Unit/goliath_death");
			GetUnitInfo(EUnitID.C_Rebel_GIGANTES).SoundEvt("dead", 0.17f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Rebel_GIGANTES).SoundEvt("attack", 0.66f, "Sounds/Unit/Whoosh_Deep05");
			GetUnitInfo(EUnitID.C_Rebel_GIGANTES).SoundEvt("attack", 0.82f, "Sounds/Unit/Smash_DeepFootStomp11");

			// The rebel stomper shares its cue set with the third dungeon boss below, except for
			// the "taunt" cue.
			GetUnitInfo(EUnitID.C_Rebel_STOMPER).SoundEvt("run",			0.11f, "Sounds/Unit/Footstep_Beast2"			);
			GetUnitInfo(EUnitID.C_Rebel_STOMPER).SoundEvt("run",			0.36f, "Sounds/Unit/Footstep_Beast2"			);
			// The earthquake pair keeps the stomper's 0.21 and 0.49 timing, with a different grunt
			// clip.
			GetUnitInfo(EUnitID.C_Rebel_STOMPER).SoundEvt("earthquake", 0.21f, "Sounds/boss/athos_earthquake_grunt");
			GetUnitInfo(EUnitID.C_Rebel_STOMPER).SoundEvt("earthquake", 0.49f, "Sounds/Unit/athos_stomp");
			// The two-part death covers 1.67 seconds, from 0.01 to 1.68.
			GetUnitInfo(EUnitID.C_Rebel_STOMPER).SoundEvt("dead", 0.01f, "Sounds/boss/athos_grunt");
			GetUnitInfo(EUnitID.C_Rebel_STOMPER).SoundEvt("dead", 1.68f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Rebel_STOMPER).SoundEvt("attack", 0.51f, "Sounds/boss/athos_swing");

			// The rogue's basic attack cue is at 0.44 on both keys. M_ROGUE below repeats the
			// block.
			GetUnitInfo(EUnitID.C_ROGUE).SoundEvt("attack", 0.44f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_ROGUE).SoundEvt("attack2", 0.44f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_ROGUE).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.M_ROGUE).SoundEvt("attack", 0.44f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.M_ROGUE).SoundEvt("attack2", 0.44f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.M_ROGUE).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			// The shadow strikes at 0.2, and "attack stealth" gets the same clip and delay as the
			// two plain attack keys.
			GetUnitInfo(EUnitID.C_SHADOW).SoundEvt("attack", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_SHADOW).SoundEvt("attack2", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_SHADOW).SoundEvt("attack stealth", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_SHADOW).SoundEvt("stealth", 0.21f, "Sounds/Unit/stealth_on");
			// The laugh at 0.01 is listed after the stealth sound at 0.21, so in time order the
			// laugh comes first, 0.2 seconds earlier.
			GetUnitInfo(EUnitID.C_SHADOW).SoundEvt("stealth", 0.01f, "Sounds/voiceover/shadow_laugh");
			GetUnitInfo(EUnitID.C_SHADOW).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt4");

			// The pirate's attacks use the rogue's clip and 0.44 timing.
			GetUnitInfo(EUnitID.C_PIRATE).SoundEvt("attack", 0.44f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_PIRATE).SoundEvt("attack2", 0.44f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_PIRATE).SoundEvt("victory", 0.25f, "Sounds/Unit/Hit_HandPat_Frisk3");
			GetUnitInfo(EUnitID.C_PIRATE).SoundEvt("victory", 0.25f, "Sounds/Unit/Hit_HandPat_Frisk3");
			GetUnitInfo(EUnitID.C_PIRATE).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_hurt9");

			// The ninja's three attack keys share the shadow's 0.2 delay.
			GetUnitInfo(EUnitID.C_NINJA).SoundEvt("attack", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_NINJA).SoundEvt("attack2", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_NINJA).SoundEvt("attack stealth", 0.2f, "Sounds/Unit/basic attack");
			// "shuriken storm" starts with a voice at 0.01 and a rustle at 0.05, 0.04 seconds
			// apart.
			GetUnitInfo(EUnitID.C_NINJA).SoundEvt("shuriken storm", 0.01f, "Sounds/voiceover/ninja_shuriken");
			GetUnitInfo(EUnitID.C_NINJA).SoundEvt("shuriken storm", 0.05f, "Sounds/Unit/Swish_ClothingRustle04");
			// The ninja's stealth laugh comes at 0.04, and the stealth sound follows 0.17 seconds
			// later at 0.21.
			GetUnitInfo(EUnitID.C_NINJA).SoundEvt("stealth", 0.04f, "Sounds/voiceover/female_laugh2");
			GetUnitInfo(EUnitID.C_NINJA).SoundEvt("stealth", 0.21f, "Sounds/Unit/stealth_on");
			GetUnitInfo(EUnitID.C_NINJA).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_breathing2");
			// P_NINJA repeats the ninja's eight cues.
			GetUnitInfo(EUnitID.P_NINJA).SoundEvt("attack", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_NINJA).SoundEvt("attack2", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_NINJA).SoundEvt("attack stealth", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_NINJA).SoundEvt("shuriken storm", 0.01f, "Sounds/voiceover/ninja_shuriken");
			GetUnitInfo(EUnitID.P_NINJA).SoundEvt("shuriken storm", 0.05f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.P_NINJA).SoundEvt("stealth", 0.04f, "Sounds/voiceover/female_laugh2");
			GetUnitInfo(EUnitID.P_NINJA).SoundEvt("stealth", 0.21f, "Sounds/Unit/stealth_on");
			GetUnitInfo(EUnitID.P_NINJA).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_breathing2");

			// The assassin's three attack keys share a 0.24 delay.
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("attack", 0.24f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("attack2", 0.24f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("attack stealth", 0.24f, "Sounds/Unit/basic attack");
			// "mage killer" has three cues: the basic attack clip at 0.01, then a voice and an
			// impact together at 0.1.
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("mage killer", 0.01f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("mage killer", 0.1f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("mage killer", 0.1f, "Sounds/Unit/mage_kill_impact");
			// Stealth breathing at 0.18 leads the stealth sound at 0.28 by 0.1 seconds.
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("stealth", 0.18f, "Sounds/voiceover/female_breathing");
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("stealth", 0.28f, "Sounds/Unit/stealth_on");
			GetUnitInfo(EUnitID.C_ASSASSIN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("attack", 0.24f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("attack2", 0.24f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("attack stealth", 0.24f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("mage killer", 0.01f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("mage killer", 0.1f, "Sounds/voiceover/male_grunt4");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("mage killer", 0.1f, "Sounds/Unit/mage_kill_impact");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("stealth", 0.18f, "Sounds/voiceover/female_breathing");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("stealth", 0.28f, "Sounds/Unit/stealth_on");
			GetUnitInfo(EUnitID.P_ASSASSIN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");

			// The pirate swordsman's basic attack is an impact clip at 0.13 on both attack keys.
			GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).SoundEvt("attack", 0.13f, "Sounds/Unit/Magic_SpellImpact13");
			GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).SoundEvt("attack2", 0.13f, "Sounds/Unit/Magic_SpellImpact13");
			// "triple stabs" places a voice at 0.03 and three impacts at 0.32, 0.47 and 0.79. The
			// gaps between the impacts are 0.15 and 0.32 seconds.
			GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).SoundEvt("triple stabs", 0.03f, "Sounds/voiceover/male_grunt8");
			GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).SoundEvt("triple stabs", 0.32f, "Sounds/Unit/Magic_SpellImpact13");
			GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).SoundEvt("triple stabs", 0.47f, "Sounds/Unit/Magic_SpellImpact13");
			GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).SoundEvt("triple stabs", 0.79f, "Sounds/Unit/DarkMagic_SpellImpact06");
			GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).SoundEvt("attack", 0.13f, "Sounds/Unit/Magic_SpellImpact13");
			GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).SoundEvt("attack2", 0.13f, "Sounds/Unit/Magic_SpellImpact13");
			GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).SoundEvt("triple stabs", 0.03f, "Sounds/voiceover/male_grunt8");
			GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).SoundEvt("triple stabs", 0.32f, "Sounds/Unit/Magic_SpellImpact13");
			GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).SoundEvt("triple stabs", 0.47f, "Sounds/Unit/Magic_SpellImpact13");
			GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).SoundEvt("triple stabs", 0.79f, "Sounds/Unit/DarkMagic_SpellImpact06");
			GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");

			// The pirate captain's two attack keys play at 0.36.
			GetUnitInfo(EUnitID.C_PIRATECAPTAIN).SoundEvt("attack", 0.36f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_PIRATECAPTAIN).SoundEvt("attack2", 0.36f, "Sounds/Unit/basic attack");
			// "pistol" draws at 0.05 and fires at 0.32, 0.27 seconds apart. The fourth dungeon
			// boss's "gun fire" uses the same two clips at 0.15 and 0.32.
			GetUnitInfo(EUnitID.C_PIRATECAPTAIN).SoundEvt("pistol", 0.05f, "Sounds/Unit/Gun_DrawSelect_Weapon11");
			GetUnitInfo(EUnitID.C_PIRATECAPTAIN).SoundEvt("pistol", 0.32f, "Sounds/Unit/Gun_Pistol_Shot03");
			GetUnitInfo(EUnitID.C_PIRATECAPTAIN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");
			GetUnitInfo(EUnitID.P_PIRATECAPTAIN).SoundEvt("attack", 0.36f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_PIRATECAPTAIN).SoundEvt("attack2", 0.36f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.P_PIRATECAPTAIN).SoundEvt("pistol", 0.05f, "Sounds/Unit/Gun_DrawSelect_Weapon11");
			GetUnitInfo(EUnitID.P_PIRATECAPTAIN).SoundEvt("pistol", 0.32f, "Sounds/Unit/Gun_Pistol_Shot03");
			GetUnitInfo(EUnitID.P_PIRATECAPTAIN).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_grunt_hurt");

			// The rebel pirate keeps the pirate's 0.44 attack, with no "attack2" and no victory
			// cue.
			GetUnitInfo(EUnitID.C_Rebel_PIRATE).SoundEvt("attack", 0.44f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_PIRATE).SoundEvt("dead", 0.01f, "Sounds/Unit/Male_SS_R_Death2");
			// The rebel shadow keeps the shadow's 0.2 attack and its 0.01 and 0.21 stealth timing,
			// with its own laugh clip.
			GetUnitInfo(EUnitID.C_Rebel_SHADOW).SoundEvt("attack", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_SHADOW).SoundEvt("attack stealth", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_SHADOW).SoundEvt("stealth", 0.01f, "Sounds/voiceover/enemy_shadow_laugh");
			GetUnitInfo(EUnitID.C_Rebel_SHADOW).SoundEvt("stealth", 0.21f, "Sounds/Unit/stealth_on");
			GetUnitInfo(EUnitID.C_Rebel_SHADOW).SoundEvt("dead", 0.01f, "Sounds/Unit/Male_SS_R_Death2");
			// The rebel ninja keeps the ninja's delays except the stealth laugh, which moves from
			// 0.04 to 0.01. Its "stealth" pair is written 0.21 then 0.01.
			GetUnitInfo(EUnitID.C_Rebel_NINJA).SoundEvt("attack", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_NINJA).SoundEvt("attack stealth", 0.2f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_NINJA).SoundEvt("shuriken storm", 0.01f, "Sounds/Unit/Male_NinjaAttack_Grunt02");
			GetUnitInfo(EUnitID.C_Rebel_NINJA).SoundEvt("shuriken storm", 0.05f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.C_Rebel_NINJA).SoundEvt("stealth", 0.21f, "Sounds/Unit/stealth_on");
			GetUnitInfo(EUnitID.C_Rebel_NINJA).SoundEvt("stealth", 0.01f, "Sounds/voiceover/enemy_shadow_laugh");
			GetUnitInfo(EUnitID.C_Rebel_NINJA).SoundEvt("dead", 0.01f, "Sounds/Unit/Male_SS_R_Death2");
			// The rebel assassin matches the assassin's 0.24 attacks and 0.28 stealth sound. It
			// has a different clip at 0.1 on "mage killer" and puts its laugh at 0.01.
			GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).SoundEvt("attack", 0.24f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).SoundEvt("attack stealth", 0.24f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).SoundEvt("mage killer", 0.01f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).SoundEvt("mage killer", 0.1f, "Sounds/Unit/mage_kill");
			GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).SoundEvt("mage killer", 0.1f, "Sounds/Unit/mage_kill_impact");
			GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).SoundEvt("stealth", 0.28f, "Sounds/Unit/stealth_on");
			GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).SoundEvt("stealth", 0.01f, "Sounds/voiceover/enemy_shadow_laugh");
			GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).SoundEvt("dead", 0.01f, "Sounds/Unit/Male_SS_R_Death2");

			// The rebel pirate captain keeps the captain's attack and pistol timing.
			GetUnitInfo(EUnitID.C_Rebel_PIRATECAPTAIN).SoundEvt("attack", 0.36f, "Sounds/Unit/basic attack");
			GetUnitInfo(EUnitID.C_Rebel_PIRATECAPTAIN).SoundEvt("pistol", 0.05f, "Sounds/Unit/Gun_DrawSelect_Weapon11");
			GetUnitInfo(EUnitID.C_Rebel_PIRATECAPTAIN).SoundEvt("pistol", 0.32f, "Sounds/Unit/Gun_Pistol_Shot03");
			GetUnitInfo(EUnitID.C_Rebel_PIRATECAPTAIN).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_breathing8");

			// The elementalist's "dancing" key has two rattles 1.85 seconds apart (0.25 and 2.1).
			GetUnitInfo(EUnitID.C_ELEMENTALIST).SoundEvt("dancing", 0.25f, "Sounds/Unit/Percussion_Native_WoodRattle");
			GetUnitInfo(EUnitID.C_ELEMENTALIST).SoundEvt("dancing", 2.1f, "Sounds/Unit/Percussion_Native_WoodRattle");
			GetUnitInfo(EUnitID.C_ELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			// M_ELEMENTALIST shares the elementalist's death sigh but uses a single snare at 0.01
			// for "dancing" instead of the two rattles.
			GetUnitInfo(EUnitID.M_ELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			GetUnitInfo(EUnitID.M_ELEMENTALIST).SoundEvt("dancing", 0.01f, "Sounds/Unit/Cartoon_Drum_Snare_Beat");
			// The guardian elementalist uses the same chime clip on "dancing", "run" and
			// "victory". Its two "run" chimes are 0.24 seconds apart.
			GetUnitInfo(EUnitID.C_GUARDIANELEMENTALIST).SoundEvt("dancing", 0.19f, "Sounds/Unit/WIND_CHIMES_short");
			GetUnitInfo(EUnitID.C_GUARDIANELEMENTALIST).SoundEvt("run", 0.12f, "Sounds/Unit/WIND_CHIMES_short");
			GetUnitInfo(EUnitID.C_GUARDIANELEMENTALIST).SoundEvt("run", 0.36f, "Sounds/Unit/WIND_CHIMES_short");
			GetUnitInfo(EUnitID.C_GUARDIANELEMENTALIST).SoundEvt("victory", 0.2f, "Sounds/Unit/WIND_CHIMES_short");
			GetUnitInfo(EUnitID.C_GUARDIANELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			// The combat elementalist registers only a death cue in this method.
			GetUnitInfo(EUnitID.C_COMBATELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			GetUnitInfo(EUnitID.C_FIREELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			// "ignition" has four cues at 0.01, 0.19, 1.14 and 1.6. The two firework cues are 0.46
			// seconds apart.
			GetUnitInfo(EUnitID.C_FIREELEMENTALIST).SoundEvt("ignition", 0.01f, "Sounds/Unit/cheng");
			GetUnitInfo(EUnitID.C_FIREELEMENTALIST).SoundEvt("ignition", 0.19f, "Sounds/Unit/Electricity_Spark_Loop2");
			GetUnitInfo(EUnitID.C_FIREELEMENTALIST).SoundEvt("ignition", 1.14f, "Sounds/Unit/Firework02");
			GetUnitInfo(EUnitID.C_FIREELEMENTALIST).SoundEvt("ignition", 1.6f, "Sounds/Unit/Firework05");
			// The rebel and P_ fire elementalist blocks repeat this five-cue set, including the
			// ignition timeline, exactly.
			GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).SoundEvt("ignition", 0.01f, "Sounds/Unit/cheng");
			GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).SoundEvt("ignition", 0.19f, "Sounds/Unit/Electricity_Spark_Loop2");
			GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).SoundEvt("ignition", 1.14f, "Sounds/Unit/Firework02");
			GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).SoundEvt("ignition", 1.6f, "Sounds/Unit/Firework05");
			GetUnitInfo(EUnitID.P_FIREELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			GetUnitInfo(EUnitID.P_FIREELEMENTALIST).SoundEvt("ignition", 0.01f, "Sounds/Unit/cheng");
			GetUnitInfo(EUnitID.P_FIREELEMENTALIST).SoundEvt("ignition", 0.19f, "Sounds/Unit/Electricity_Spark_Loop2");
			GetUnitInfo(EUnitID.P_FIREELEMENTALIST).SoundEvt("ignition", 1.14f, "Sounds/Unit/Firework02");
			GetUnitInfo(EUnitID.P_FIREELEMENTALIST).SoundEvt("ignition", 1.6f, "Sounds/Unit/Firework05");
			GetUnitInfo(EUnitID.C_WATERELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			// The water elementalist's "water shield" cue starts at 0.01, and its two "dancing"
			// footsteps are 0.42 seconds apart (0.01 and 0.43).
			GetUnitInfo(EUnitID.C_WATERELEMENTALIST).SoundEvt("water shield", 0.01f, "Sounds/Unit/watershield_cast");
			GetUnitInfo(EUnitID.C_WATERELEMENTALIST).SoundEvt("dancing", 0.01f, "Sounds/Unit/Foot_Metal2_SneakerRun12");
			GetUnitInfo(EUnitID.C_WATERELEMENTALIST).SoundEvt("dancing", 0.43f, "Sounds/Unit/Foot_Metal2_SneakerRun13");
			GetUnitInfo(EUnitID.P_WATERELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/male_sigh2");
			GetUnitInfo(EUnitID.P_WATERELEMENTALIST).SoundEvt("water shield", 0.01f, "Sounds/Unit/watershield_cast");
			GetUnitInfo(EUnitID.P_WATERELEMENTALIST).SoundEvt("dancing", 0.01f, "Sounds/Unit/Foot_Metal2_SneakerRun12");
			GetUnitInfo(EUnitID.P_WATERELEMENTALIST).SoundEvt("dancing", 0.43f, "Sounds/Unit/Foot_Metal2_SneakerRun13");
			// The wind elementalist registers a death inhale, a whistle at 0.01 for "hurricane"
			// and one footstep at 0.01 for "dancing".
			GetUnitInfo(EUnitID.C_WINDELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_inhale");
			GetUnitInfo(EUnitID.C_WINDELEMENTALIST).SoundEvt("hurricane", 0.01f, "Sounds/Unit/Basketball_Whistle1");
			GetUnitInfo(EUnitID.C_WINDELEMENTALIST).SoundEvt("dancing", 0.01f, "Sounds/Unit/Foot_Metal2_SneakerRun12");
			GetUnitInfo(EUnitID.P_WINDELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_inhale");
			GetUnitInfo(EUnitID.P_WINDELEMENTALIST).SoundEvt("hurricane", 0.01f, "Sounds/Unit/Basketball_Whistle1");
			GetUnitInfo(EUnitID.P_WINDELEMENTALIST).SoundEvt("dancing", 0.01f, "Sounds/Unit/Foot_Metal2_SneakerRun12");
			// The C_ and P_ earth elementalists register only a death cue each.
			GetUnitInfo(EUnitID.C_EARTHELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt1");
			GetUnitInfo(EUnitID.P_EARTHELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/Unit/CartoonCrab_Hurt1");

			// The three rebel elementalists share one death clip and register nothing else here.
			GetUnitInfo(EUnitID.C_Rebel_ELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt8");
			GetUnitInfo(EUnitID.C_Rebel_GUARDIANELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt8");
			GetUnitInfo(EUnitID.C_Rebel_COMBATELEMENTALIST).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_small_hurt8");
			
			// The boss and summon entries use the same call form, so bosses have no separate sound
			// path here.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_1).SoundEvt("attack", 1f, "Sounds/Unit/Bow_Arrow_Release_Whoosh");
			// The first dungeon boss has three cues: a release at 1 second on "attack", and death
			// and victory sounds at 0.01.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_1).SoundEvt("dead", 0.01f, "Sounds/Unit/dog_yelp");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_1).SoundEvt("victory", 0.01f, "Sounds/Unit/ShephB_Whine_Excited");
			// The second dungeon boss's "run" key has two stomps 0.407 seconds apart (0.07 and
			// 0.477).
			GetUnitInfo(EUnitID.C_Dungeon_Boss_2).SoundEvt("run", 0.07f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_2).SoundEvt("run", 0.477f, "Sounds/Unit/Smash_DeepFootStomp11");
			// Its attack opens with a growl at 0.05 and strikes at 0.84, 0.79 seconds later.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_2).SoundEvt("attack", 0.05f, "Sounds/Unit/Dragon_Growl2");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_2).SoundEvt("attack", 0.84f, "Sounds/Unit/EnergyBeast_Attack2");
			// "water pillar" roars at 0.01 and stomps at 0.85.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_2).SoundEvt("water pillar", 0.01f, "Sounds/Unit/Dragon_Roar7");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_2).SoundEvt("water pillar", 0.85f, "Sounds/Unit/Smash_DeepFootStomp11");
			// The death sound spans 1.79 seconds, from 0.01 to 1.8.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_2).SoundEvt("dead", 0.01f, "Sounds/Unit/Dragon_DeathRoar1");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_2).SoundEvt("dead", 1.8f, "Sounds/Unit/CannonFire_Whistle1");
			// The third dungeon boss's run steps are 0.25 seconds apart (0.11 and 0.36).
			GetUnitInfo(EUnitID.C_Dungeon_Boss_3).SoundEvt("run", 0.11f, "Sounds/Unit/Footstep_Beast2");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_3).SoundEvt("run", 0.36f, "Sounds/Unit/Footstep_Beast2");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_3).SoundEvt("earthquake", 0.21f, "Sounds/boss/athos_earthquake_grunt");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_3).SoundEvt("earthquake", 0.49f, "Sounds/Unit/athos_stomp");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_3).SoundEvt("dead", 0.01f, "Sounds/boss/athos_grunt");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_3).SoundEvt("dead", 1.68f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_3).SoundEvt("attack", 0.51f, "Sounds/boss/athos_swing");
			// "taunt" is the one key here that the rebel stomper lacks. It reuses the earthquake
			// stomp clip at 0.67.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_3).SoundEvt("taunt", 0.67f, "Sounds/Unit/athos_stomp");
			// The fourth dungeon boss's "attack" uses the pirate captain's clip and 0.36 delay.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_4).SoundEvt("attack", 0.36f, "Sounds/Unit/basic attack");
			// The "gun fire" cues are written 0.4, 0.15, 0.32. In time order they play draw, shot,
			// then voice.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_4).SoundEvt("gun fire", 0.4f, "Sounds/boss/blackbeard_attack");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_4).SoundEvt("gun fire", 0.15f, "Sounds/Unit/Gun_DrawSelect_Weapon11");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_4).SoundEvt("gun fire", 0.32f, "Sounds/Unit/Gun_Pistol_Shot03");
			// The death is a rustle at 0.03 followed by a rattle at 0.42.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_4).SoundEvt("dead", 0.03f, "Sounds/Unit/Swish_ClothingRustle04");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_4).SoundEvt("dead", 0.42f, "Sounds/Unit/MetalRattle_TongsSqueak1");
			// The victory is a laugh at 0.01, then a bounce at 0.21.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_4).SoundEvt("victory", 0.01f, "Sounds/boss/blackbeard_laugh");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_4).SoundEvt("victory", 0.21f, "Sounds/Unit/Bone_SkullBounce2");
			// The fifth dungeon boss's attack has a grunt at 0.73 and a stomp at 0.93, 0.2 seconds
			// apart.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_5).SoundEvt("attack", 0.73f, "Sounds/boss/vulcan_grunt");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_5).SoundEvt("attack", 0.93f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_5).SoundEvt("dead", 0.01f, "Sounds/Unit/Male_Death_Grunt03");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_5).SoundEvt("victory", 0.01f, "Sounds/boss/vulcan_laugh");
			// Three "blizzard" clips all start at 0.01, so they are registered as one layered
			// sound.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_6).SoundEvt("blizzard", 0.01f, "Sounds/Unit/Magic_WishingWellSelect1");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_6).SoundEvt("blizzard", 0.01f, "Sounds/Unit/queencharm");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_6).SoundEvt("blizzard", 0.01f, "Sounds/boss/snowqueen_blizzard_grunt");
			// The sixth dungeon boss's death has a grunt at 0.01 and a second clip at 1.3.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_6).SoundEvt("dead", 0.01f, "Sounds/Unit/Female_LS_C_AttackGrunt06");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_6).SoundEvt("dead", 1.3f, "Sounds/Unit/Magic_ShieldCatch");
			// Its attack starts at 0.01, and a grunt follows at 0.95.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_6).SoundEvt("attack", 0.01f, "Sounds/Unit/snowqueenattack");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_6).SoundEvt("attack", 0.95f, "Sounds/boss/snowqueen_grunt");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_6).SoundEvt("victory", 0.1f, "Sounds/boss/snowqueen_victory");
			// The seventh dungeon boss's only "attack" cue is a swish at 0.75.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_7).SoundEvt("attack", 0.75f, "Sounds/Unit/Cartoon-Foley_Swish_VeryFt_");
			// "resurrection" places a laugh at 0.45 and a shot at 1.46, 1.01 seconds apart.
			GetUnitInfo(EUnitID.C_Dungeon_Boss_7).SoundEvt("resurrection", 0.45f, "Sounds/boss/jack_laugh");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_7).SoundEvt("resurrection", 1.46f, "Sounds/Unit/EvilGhostEnergyShot1");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_7).SoundEvt("dead", 0.01f, "Sounds/boss/jack_dead");
			GetUnitInfo(EUnitID.C_Dungeon_Boss_7).SoundEvt("victory", 0.01f, "Sounds/Unit/TAP_DANCE");
			// The first act boss's attack is written 2.25, 2.63, 2.4. In time order the voice at
			// 2.4 falls between the two whooshes, which are 0.38 seconds apart.
			GetUnitInfo(EUnitID.C_Act_Boss_1).SoundEvt("dead", 0.01f, "Sounds/boss/red_dead");
			GetUnitInfo(EUnitID.C_Act_Boss_1).SoundEvt("attack", 2.25f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");
			GetUnitInfo(EUnitID.C_Act_Boss_1).SoundEvt("attack", 2.63f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");
			GetUnitInfo(EUnitID.C_Act_Boss_1).SoundEvt("attack", 2.4f, "Sounds/boss/red_attack");
			// The second act boss uses one clip for both "attack" at 0.18 and "victory" at 0.01.
			GetUnitInfo(EUnitID.C_Act_Boss_2).SoundEvt("dead", 0.01f, "Sounds/voiceover/female_grunt1");
			GetUnitInfo(EUnitID.C_Act_Boss_2).SoundEvt("attack", 0.18f, "Sounds/Unit/SteadyFastUpDownIn_CRT04__2");
			// "thunder" opens with a thunder clip at 0.01 and a charge at 0.1.
			GetUnitInfo(EUnitID.C_Act_Boss_2).SoundEvt("thunder", 0.01f, "Sounds/Unit/Thunder03");
			GetUnitInfo(EUnitID.C_Act_Boss_2).SoundEvt("thunder", 0.1f, "Sounds/Unit/ElecEnergy_Charge01");
			GetUnitInfo(EUnitID.C_Act_Boss_2).SoundEvt("victory", 0.01f, "Sounds/Unit/SteadyFastUpDownIn_CRT04__2");
			// The third act boss's death voice starts at 0.17, and a slide follows at 1.4.
			GetUnitInfo(EUnitID.C_Act_Boss_3).SoundEvt("dead", 0.17f, "Sounds/boss/yellow_dead");
			GetUnitInfo(EUnitID.C_Act_Boss_3).SoundEvt("dead", 1.4f, "Sounds/Unit/Baseball_Slide_Dirt04");
			// "sand storm" runs 0.14, 0.94 and 1.13, so the voice and the spell at the end are
			// 0.19 seconds apart.
			GetUnitInfo(EUnitID.C_Act_Boss_3).SoundEvt("sand storm", 0.14f, "Sounds/boss/yellow_sandstorm");
			GetUnitInfo(EUnitID.C_Act_Boss_3).SoundEvt("sand storm", 0.94f, "Sounds/boss/yellow_laugh");
			GetUnitInfo(EUnitID.C_Act_Boss_3).SoundEvt("sand storm", 1.13f, "Sounds/Unit/Magic_Spell_Tornado2");
			GetUnitInfo(EUnitID.C_Act_Boss_3).SoundEvt("attack", 0.67f, "Sounds/boss/yellow_attack");
			// The fourth act boss's attack is written 0.04 then 0.01. In time order the voice
			// comes first, 0.03 seconds before the heal clip.
			GetUnitInfo(EUnitID.C_Act_Boss_4).SoundEvt("dead", 0.01f, "Sounds/boss/green_dead");
			GetUnitInfo(EUnitID.C_Act_Boss_4).SoundEvt("attack", 0.04f, "Sounds/Unit/Magic_Spell_Heal2");
			GetUnitInfo(EUnitID.C_Act_Boss_4).SoundEvt("attack", 0.01f, "Sounds/boss/green_attack");
			// "poison field" is written 0.71, 0.25, 0.37. In time order it runs bubble, laugh,
			// swing.
			GetUnitInfo(EUnitID.C_Act_Boss_4).SoundEvt("poison field", 0.71f, "Sounds/Unit/Swish_Swing_Baseball_Bat3");
			GetUnitInfo(EUnitID.C_Act_Boss_4).SoundEvt("poison field", 0.25f, "Sounds/Unit/water_shield_bubble");
			GetUnitInfo(EUnitID.C_Act_Boss_4).SoundEvt("poison field", 0.37f, "Sounds/boss/green_laugh");
			GetUnitInfo(EUnitID.C_Act_Boss_4).SoundEvt("victory", 0.11f, "Sounds/Unit/Foot_DeepWater_Walk09");
			// The fifth act boss's death voice starts at 0.17, the same as the third act boss's.
			GetUnitInfo(EUnitID.C_Act_Boss_5).SoundEvt("dead", 0.17f, "Sounds/boss/blue_dead");
			GetUnitInfo(EUnitID.C_Act_Boss_5).SoundEvt("water shield", 0.53f, "Sounds/boss/blue_watershield");
			// "water pillar" starts with bubbles at 0.36, then two clips together at 1.72.
			GetUnitInfo(EUnitID.C_Act_Boss_5).SoundEvt("water pillar", 0.36f, "Sounds/Unit/Underwater_Bubbles1");
			GetUnitInfo(EUnitID.C_Act_Boss_5).SoundEvt("water pillar", 1.72f, "Sounds/Unit/0619_Portland__Uncork_");
			GetUnitInfo(EUnitID.C_Act_Boss_5).SoundEvt("water pillar", 1.72f, "Sounds/Unit/Steam_Sizzle_Hit21");
			// "attack" has a voice at 0.67 and a sizzle at 1.12, 0.45 seconds later.
			GetUnitInfo(EUnitID.C_Act_Boss_5).SoundEvt("attack", 0.67f, "Sounds/boss/blue_attack");
			GetUnitInfo(EUnitID.C_Act_Boss_5).SoundEvt("attack", 1.12f, "Sounds/Unit/Steam_Sizzle_Hit09");
			// The sixth act boss's attack clip starts at 0.01, and "gravity field" has a single
			// whoosh at 0.39.
			GetUnitInfo(EUnitID.C_Act_Boss_6).SoundEvt("dead", 0.01f, "Sounds/boss/indigo_dead");
			GetUnitInfo(EUnitID.C_Act_Boss_6).SoundEvt("attack", 0.01f, "Sounds/Unit/DarkMagic_HauntedMask5");
			GetUnitInfo(EUnitID.C_Act_Boss_6).SoundEvt("gravity field", 0.39f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");
			// "zero hour" runs a voice at 0.01, a respawn clip at 0.19 and a whoosh at 1.46.
			GetUnitInfo(EUnitID.C_Act_Boss_6).SoundEvt("zero hour", 0.01f, "Sounds/boss/indigo_zero");
			GetUnitInfo(EUnitID.C_Act_Boss_6).SoundEvt("zero hour", 0.19f, "Sounds/Unit/Magic_Respawn17");
			GetUnitInfo(EUnitID.C_Act_Boss_6).SoundEvt("zero hour", 1.46f, "Sounds/Unit/Whoosh_Fire_Arrow_By_Airy");
			// The seventh act boss's attack has a beep at 0.09 and a discharge at 0.67.
			GetUnitInfo(EUnitID.C_Act_Boss_7).SoundEvt("dead", 0.01f, "Sounds/boss/violet_dead");
			GetUnitInfo(EUnitID.C_Act_Boss_7).SoundEvt("attack", 0.09f, "Sounds/Unit/Scifi_Beep_SynthTone02");
			GetUnitInfo(EUnitID.C_Act_Boss_7).SoundEvt("attack", 0.67f, "Sounds/Unit/GasBomb_Discharge2");
			// A delay of 0f is used only for this boss's charge cues. Every other immediate cue in
			// this method uses 0.01f.
			GetUnitInfo(EUnitID.C_Act_Boss_7).SoundEvt("thunder", 0f, "Sounds/Unit/purple_thunder_charge");
			GetUnitInfo(EUnitID.C_Act_Boss_7).SoundEvt("thunder", 0f, "Sounds/boss/violet_thunder");
			// "meteo strike" charges at 0, then layers voice and fire at 0.81 and 0.96, 0.15
			// seconds apart.
			GetUnitInfo(EUnitID.C_Act_Boss_7).SoundEvt("meteo strike", 0f, "Sounds/Unit/purple_meteo_charge");
			GetUnitInfo(EUnitID.C_Act_Boss_7).SoundEvt("meteo strike", 0.81f, "Sounds/boss/violet_meteo");
			GetUnitInfo(EUnitID.C_Act_Boss_7).SoundEvt("meteo strike", 0.96f, "Sounds/Unit/purple_meteo_fire");
			// The three summons repeat the second dungeon boss's cues line for line, down to the
			// 0.477 run step and the "water pillar" name.
			GetUnitInfo(EUnitID.C_Summon_Xuelong).SoundEvt("run", 0.07f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Xuelong).SoundEvt("run", 0.477f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Xuelong).SoundEvt("attack", 0.05f, "Sounds/Unit/Dragon_Growl2");
			GetUnitInfo(EUnitID.C_Summon_Xuelong).SoundEvt("attack", 0.84f, "Sounds/Unit/EnergyBeast_Attack2");
			GetUnitInfo(EUnitID.C_Summon_Xuelong).SoundEvt("water pillar", 0.01f, "Sounds/Unit/Dragon_Roar7");
			GetUnitInfo(EUnitID.C_Summon_Xuelong).SoundEvt("water pillar", 0.85f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Xuelong).SoundEvt("dead", 0.01f, "Sounds/Unit/Dragon_DeathRoar1");
			GetUnitInfo(EUnitID.C_Summon_Xuelong).SoundEvt("dead", 1.8f, "Sounds/Unit/CannonFire_Whistle1");
			// C_Summon_Druk repeats the same eight cues as C_Summon_Xuelong above.
			GetUnitInfo(EUnitID.C_Summon_Druk).SoundEvt("run", 0.07f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Druk).SoundEvt("run", 0.477f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Druk).SoundEvt("attack", 0.05f, "Sounds/Unit/Dragon_Growl2");
			GetUnitInfo(EUnitID.C_Summon_Druk).SoundEvt("attack", 0.84f, "Sounds/Unit/EnergyBeast_Attack2");
			GetUnitInfo(EUnitID.C_Summon_Druk).SoundEvt("water pillar", 0.01f, "Sounds/Unit/Dragon_Roar7");
			GetUnitInfo(EUnitID.C_Summon_Druk).SoundEvt("water pillar", 0.85f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Druk).SoundEvt("dead", 0.01f, "Sounds/Unit/Dragon_DeathRoar1");
			GetUnitInfo(EUnitID.C_Summon_Druk).SoundEvt("dead", 1.8f, "Sounds/Unit/CannonFire_Whistle1");
			// C_Summon_Ignis ends the method with the same eight cues again.
			GetUnitInfo(EUnitID.C_Summon_Ignis).SoundEvt("run", 0.07f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Ignis).SoundEvt("run", 0.477f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Ignis).SoundEvt("attack", 0.05f, "Sounds/Unit/Dragon_Growl2");
			GetUnitInfo(EUnitID.C_Summon_Ignis).SoundEvt("attack", 0.84f, "Sounds/Unit/EnergyBeast_Attack2");
			GetUnitInfo(EUnitID.C_Summon_Ignis).SoundEvt("water pillar", 0.01f, "Sounds/Unit/Dragon_Roar7");
			GetUnitInfo(EUnitID.C_Summon_Ignis).SoundEvt("water pillar", 0.85f, "Sounds/Unit/Smash_DeepFootStomp11");
			GetUnitInfo(EUnitID.C_Summon_Ignis).SoundEvt("dead", 0.01f, "Sounds/Unit/Dragon_DeathRoar1");
			GetUnitInfo(EUnitID.C_Summon_Ignis).SoundEvt("dead", 1.8f, "Sounds/Unit/CannonFire_Whistle1");
		}
	}
