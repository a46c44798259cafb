/*
 * Fills in, during one static init routine, the per-unit animation particle entries. For each
 * listed EUnitID it fetches that unit's info object with GetUnitInfo and calls ParticleEvt on it.
 * The arguments are a name such as "attack", a time value, the effect (either an EEffectID or a
 * prefab path string), a node name, EPSpawnType.Parent, a float and an offset. Nothing is stored
 * in this file. Everything it sets goes onto the objects GetUnitInfo returns, so those objects
 * must exist for every ID used here before InitAnimEventParticle runs. Many unit variants get
 * identical argument lists, so changing one unit's timing or effect usually means finding and
 * editing every copy.
 */
using UnityEngine;

/// <summary>
/// Global Class.
/// </summary>
public static partial class ClGlobal
{
	//========================================
	//init
	//========================================
	static void InitAnimEventParticle()
	{
		// Every line follows this shape: fetch the unit's info object, then add one entry to it.
		// If GetUnitInfo returned null for an ID, the member call would throw a
		// NullReferenceException and skip all later lines, so every EUnitID named here must
		// already be set up. In this method the sixth argument is always 0.0f and the spawn type
		// is always EPSpawnType.Parent. Lines with no node pass string.Empty.
		GetUnitInfo(EUnitID.C_SWORDSMAN).ParticleEvt("attack", 0.46f, EEffectID.EID_SWORDMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		// attack and attack2 get the same time (0.46) and the same EEffectID, so both names
		// produce the same slash entry on this unit. Editing only one of the two lines would make
		// them differ.
		GetUnitInfo(EUnitID.C_SWORDSMAN).ParticleEvt("attack2", 0.46f, EEffectID.EID_SWORDMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The M_ swordsman receives an exact copy of the C_ swordsman's two entries: same names,
		// time 0.46, EID_SWORDMAN_SLASH and no node.
		GetUnitInfo(EUnitID.M_SWORDSMAN).ParticleEvt("attack", 0.46f, EEffectID.EID_SWORDMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.M_SWORDSMAN).ParticleEvt("attack2", 0.46f, EEffectID.EID_SWORDMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel swordsman variant gets only the attack entry at 0.46. No attack2 entry is
		// added for this unit anywhere in this method.
		GetUnitInfo(EUnitID.C_Rebel_SWORDSMAN).ParticleEvt("attack", 0.46f, EEffectID.EID_SWORDMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The tutorial swordsman keeps the usual 0.46 time but passes EID_SWORDMANMON_SLASH, a
		// different effect ID from the other swordsman variants.
		GetUnitInfo(EUnitID.C_tutorial_SWORDSMAN).ParticleEvt("attack", 0.46f, EEffectID.EID_SWORDMANMON_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Destroyer entries use 0.39, earlier than the swordsman's 0.46. Its rebel variant below
		// repeats the attack entry but, like the rebel swordsman, has no attack2.
		GetUnitInfo(EUnitID.C_DESTROYER).ParticleEvt("attack", 0.39f, EEffectID.EID_DESTROYER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_DESTROYER).ParticleEvt("attack2", 0.39f, EEffectID.EID_DESTROYER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_DESTROYER).ParticleEvt("attack", 0.39f, EEffectID.EID_DESTROYER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Warrior attack and attack2 share 0.46 and EID_WARRIOR_SLASH, the same time as the
		// swordsman but with its own effect ID.
		GetUnitInfo(EUnitID.C_WARRIOR).ParticleEvt("attack", 0.46f, EEffectID.EID_WARRIOR_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_WARRIOR).ParticleEvt("attack2", 0.46f, EEffectID.EID_WARRIOR_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		// "deadly swing" gets two entries on the same unit under the same name: EID_WARRIOR_JUMP
		// at 0.10 and EID_WARRIOR_JUMP_SLASH at 0.63, which is 0.53 later. The identical pair is
		// repeated for the swordmaster, sword dancer and rebel sword dancer variants below. A
		// timing change here has to be copied to each of those lines to keep them aligned.
		GetUnitInfo(EUnitID.C_WARRIOR).ParticleEvt("deadly swing", 0.10f, EEffectID.EID_WARRIOR_JUMP, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_WARRIOR).ParticleEvt("deadly swing", 0.63f, EEffectID.EID_WARRIOR_JUMP_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel warrior does not copy the warrior. It has only attack, at 0.54 instead of
		// 0.46, and uses EID_ORCWARRIOR_SLASH.
		GetUnitInfo(EUnitID.C_Rebel_WARRIOR).ParticleEvt("attack", 0.54f, EEffectID.EID_ORCWARRIOR_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Demolisher attack and attack2 share 0.59 with EID_DEMOLISHER_SLASH. The P_ demolisher
		// that follows is an exact copy.
		GetUnitInfo(EUnitID.C_DEMOLISHER).ParticleEvt("attack", 0.59f, EEffectID.EID_DEMOLISHER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_DEMOLISHER).ParticleEvt("attack2", 0.59f, EEffectID.EID_DEMOLISHER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_DEMOLISHER).ParticleEvt("attack", 0.59f, EEffectID.EID_DEMOLISHER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_DEMOLISHER).ParticleEvt("attack2", 0.59f, EEffectID.EID_DEMOLISHER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// This is the first call that passes a path string instead of an EEffectID. C# picks the
		// ParticleEvt overload from the argument's static type at compile time, so this line binds
		// to the string-taking overload. The time is also 0.68, later than the 0.59 of the other
		// demolishers.
		GetUnitInfo(EUnitID.C_Rebel_DEMOLISHER).ParticleEvt("attack", 0.68f, "Prefabs/Effects/sword mans/dread lord/dread lord slash", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// In this method the swordmaster gets only the deadly swing pair and no attack entry. It
		// uses the same 0.10 and 0.63 times and the same two effect IDs as the warrior.
		GetUnitInfo(EUnitID.C_SWORDMASTER).ParticleEvt("deadly swing", 0.10f, EEffectID.EID_WARRIOR_JUMP, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_SWORDMASTER).ParticleEvt("deadly swing", 0.63f, EEffectID.EID_WARRIOR_JUMP_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_SWORDMASTER).ParticleEvt("deadly swing", 0.10f, EEffectID.EID_WARRIOR_JUMP, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_SWORDMASTER).ParticleEvt("deadly swing", 0.63f, EEffectID.EID_WARRIOR_JUMP_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The sword dancer gets the deadly swing pair here and a second pair under "sword dance" a
		// few lines down. That gives four entries across two names for this unit.
		GetUnitInfo(EUnitID.C_SWORDDANCER).ParticleEvt("deadly swing", 0.10f, EEffectID.EID_WARRIOR_JUMP, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_SWORDDANCER).ParticleEvt("deadly swing", 0.63f, EEffectID.EID_WARRIOR_JUMP_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_SWORDDANCER).ParticleEvt("deadly swing", 0.10f, EEffectID.EID_WARRIOR_JUMP, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_SWORDDANCER).ParticleEvt("deadly swing", 0.63f, EEffectID.EID_WARRIOR_JUMP_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The sword dance prefabs are given by path. Dance1 is at 0.10 and dance2 at 0.70, so the
		// second entry is 0.60 after the first. The same two paths and times are used for all
		// three sword dancer variants.
		GetUnitInfo(EUnitID.C_SWORDDANCER).ParticleEvt("sword dance", 0.10f, "Prefabs/Effects/sword mans/sword dancer/sword dance1", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_SWORDDANCER).ParticleEvt("sword dance", 0.70f, "Prefabs/Effects/sword mans/sword dancer/sword dance2", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_SWORDDANCER).ParticleEvt("sword dance", 0.10f, "Prefabs/Effects/sword mans/sword dancer/sword dance1", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_SWORDDANCER).ParticleEvt("sword dance", 0.70f, "Prefabs/Effects/sword mans/sword dancer/sword dance2", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel sword dancer gets the same deadly swing and sword dance pairs as the C_ and P_
		// sword dancers. This differs from most rebel variants in this method, which receive fewer
		// entries than their counterparts.
		GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).ParticleEvt("deadly swing", 0.10f, EEffectID.EID_WARRIOR_JUMP, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).ParticleEvt("deadly swing", 0.63f, EEffectID.EID_WARRIOR_JUMP_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).ParticleEvt("sword dance", 0.10f, "Prefabs/Effects/sword mans/sword dancer/sword dance1", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).ParticleEvt("sword dance", 0.70f, "Prefabs/Effects/sword mans/sword dancer/sword dance2", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The bandit swordsman has a single attack entry at 0.56 with its own prefab path.
		GetUnitInfo(EUnitID.C_Bandit_SWORDSMAN).ParticleEvt("attack", 0.56f, "Prefabs/Effects/sword mans/bandit swordman/bandit swordman slash", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Archer shots are set at 1.21. Times above 1 occur in several places (1.21, 2.43, 3.42,
		// 3.66), so the values passed here are not limited to a 0 to 1 range. The C_ and M_ archer
		// share the line exactly.
		GetUnitInfo(EUnitID.C_ARCHER).ParticleEvt("attack", 1.21f, "Prefabs/Effects/archers/archer/archer shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.M_ARCHER).ParticleEvt("attack", 1.21f, "Prefabs/Effects/archers/archer/archer shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The shooter archers each use their own prefab with different times: arc shooter 1.00,
		// auger shooter 0.97 (shared by the P_ variant below) and drill shooter 0.67.
		GetUnitInfo(EUnitID.C_ARCSHOOTER).ParticleEvt("attack", 1.00f, "Prefabs/Effects/archers/arc shooter/arc shooter shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_AUGERSHOOTER).ParticleEvt("attack", 0.97f, "Prefabs/Effects/archers/auger shooter/auger shooter shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_AUGERSHOOTER).ParticleEvt("attack", 0.97f, "Prefabs/Effects/archers/auger shooter/auger shooter shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_DRILLSHOOTER).ParticleEvt("attack", 0.67f, "Prefabs/Effects/archers/drill shooter/drill shooter shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The hawkeye attack is at 1.14. The two "sniping" entries that follow are listed with the
		// snipe at 0.93 before the aura at 0.00, so the source order is not time order.
		GetUnitInfo(EUnitID.C_HAWKEYE).ParticleEvt("attack", 1.14f, "Prefabs/Effects/archers/hawkeye/hawkeye shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_HAWKEYE).ParticleEvt("sniping", 0.93f, "Prefabs/Effects/archers/hawkeye/hawkeye snipe", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_HAWKEYE).ParticleEvt("sniping", 0.00f, "Prefabs/Effects/archers/hawkeye/hawkeye snipe aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The P_ hawkeye repeats all three hawkeye entries: attack at 1.14, snipe at 0.93 and aura
		// at 0.00.
		GetUnitInfo(EUnitID.P_HAWKEYE).ParticleEvt("attack", 1.14f, "Prefabs/Effects/archers/hawkeye/hawkeye shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_HAWKEYE).ParticleEvt("sniping", 0.93f, "Prefabs/Effects/archers/hawkeye/hawkeye snipe", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_HAWKEYE).ParticleEvt("sniping", 0.00f, "Prefabs/Effects/archers/hawkeye/hawkeye snipe aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The stinger uses the same 1.14 as the hawkeye attack but its own prefab. The P_ stinger
		// below matches it.
		GetUnitInfo(EUnitID.C_STINGER).ParticleEvt("attack", 1.14f, "Prefabs/Effects/archers/stinger/stinger shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_STINGER).ParticleEvt("attack", 1.14f, "Prefabs/Effects/archers/stinger/stinger shoot", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// "supporting fire" gets five entries with the same prefab and node "Bip01 Prop1". Their
		// times are 0.55, 0.65, 0.75, 0.85 and 0.95, a fixed step of 0.10, so the effect is
		// registered five times across 0.40 of the timeline. This block is where a non-empty node
		// name first appears in this method.
		GetUnitInfo(EUnitID.C_INTERCEPTOR).ParticleEvt("supporting fire", 0.55f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_INTERCEPTOR).ParticleEvt("supporting fire", 0.65f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_INTERCEPTOR).ParticleEvt("supporting fire", 0.75f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_INTERCEPTOR).ParticleEvt("supporting fire", 0.85f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_INTERCEPTOR).ParticleEvt("supporting fire", 0.95f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The P_ interceptor repeats the five supporting fire entries with identical times, path
		// and node. Adding or removing one step means editing both blocks.
		GetUnitInfo(EUnitID.P_INTERCEPTOR).ParticleEvt("supporting fire", 0.55f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_INTERCEPTOR).ParticleEvt("supporting fire", 0.65f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_INTERCEPTOR).ParticleEvt("supporting fire", 0.75f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_INTERCEPTOR).ParticleEvt("supporting fire", 0.85f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_INTERCEPTOR).ParticleEvt("supporting fire", 0.95f, "Prefabs/Effects/archers/interceptor/supporting fire effect", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Each mage attack has two entries. The fire entry is at 0.8 on "fire node", and the aura
		// entry is at 0.0 with no node. The M_ mage gets the same two.
		GetUnitInfo(EUnitID.C_MAGE).ParticleEvt("attack", 0.8f, "Prefabs/Effects/mages/mage/mage fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_MAGE).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/mage/mage aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.M_MAGE).ParticleEvt("attack", 0.8f, "Prefabs/Effects/mages/mage/mage fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.M_MAGE).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/mage/mage aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel mage gets only the fire entry at 0.8. It has no aura.
		GetUnitInfo(EUnitID.C_Rebel_MAGE).ParticleEvt("attack", 0.8f, "Prefabs/Effects/mages/mage/mage fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The tutorial mage likewise gets the fire entry alone, with the same path, time and node
		// as the C_ mage.
		GetUnitInfo(EUnitID.C_tutorial_MAGE).ParticleEvt("attack", 0.8f, "Prefabs/Effects/mages/mage/mage fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The black mage registers both fire and aura at 0.0, unlike the mage's 0.8 fire time.
		GetUnitInfo(EUnitID.C_BLACKMAGE).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/black mage/black mage fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_BLACKMAGE).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/black mage/black mage aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel black mage uses a "sorcerer fire" prefab from the black mage folder. The rebel
		// silencer below reuses the same path.
		GetUnitInfo(EUnitID.C_Rebel_BLACKMAGE).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/black mage/sorcerer fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The doomcaster pairs a channeling entry with no node and a ball entry on "fire node",
		// both at 0.0. The P_ and rebel variants below copy both entries.
		GetUnitInfo(EUnitID.C_DOOMCASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/doomcaster/doomcaster channeling", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_DOOMCASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/doomcaster/doomcaster ball", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_DOOMCASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/doomcaster/doomcaster channeling", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_DOOMCASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/doomcaster/doomcaster ball", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/doomcaster/doomcaster channeling", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/doomcaster/doomcaster ball", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The silencer has a fire entry under attack on "fire node" and a separate aura entry
		// under the name "silence". Both are at 0.0.
		GetUnitInfo(EUnitID.C_SILENCER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/silencer/silencer fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_SILENCER).ParticleEvt("silence", 0.0f, "Prefabs/Effects/mages/silencer/silencer aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_SILENCER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/silencer/silencer fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_SILENCER).ParticleEvt("silence", 0.0f, "Prefabs/Effects/mages/silencer/silencer aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The fire master's attack has an aura at 0.0 and a casting entry at 3.42, 3.42 after the
		// aura. The fire master's "idle" entry is added separately further down.
		GetUnitInfo(EUnitID.C_FIREMASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/fire master/fire master aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_FIREMASTER).ParticleEvt("attack", 3.42f, "Prefabs/Effects/mages/fire master/fire master casting", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The P_ fire master copies both attack entries, aura at 0.0 and casting at 3.42.
		GetUnitInfo(EUnitID.P_FIREMASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/fire master/fire master aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_FIREMASTER).ParticleEvt("attack", 3.42f, "Prefabs/Effects/mages/fire master/fire master casting", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel fire master gets only the aura entry. It has no casting entry, and no idle
		// entry is added for it later either.
		GetUnitInfo(EUnitID.C_Rebel_FIREMASTER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/fire master/fire master aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The death bringer follows the fire master pattern: aura at 0.0 and casting at 2.43. The
		// P_ variant copies both.
		GetUnitInfo(EUnitID.C_DEATHBRINGER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/death bringer/death bringer aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_DEATHBRINGER).ParticleEvt("attack", 2.43f, "Prefabs/Effects/mages/death bringer/death bringer casting", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_DEATHBRINGER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/death bringer/death bringer aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_DEATHBRINGER).ParticleEvt("attack", 2.43f, "Prefabs/Effects/mages/death bringer/death bringer casting", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel silencer's attack uses the sorcerer fire path from the black mage folder, not
		// the silencer fire prefab. Its "silence" aura matches the other silencers.
		GetUnitInfo(EUnitID.C_Rebel_SILENCER).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/black mage/sorcerer fire", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Rebel_SILENCER).ParticleEvt("silence", 0.0f, "Prefabs/Effects/mages/silencer/silencer aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The fire mage and its rebel variant register only an aura at 0.0 under attack.
		GetUnitInfo(EUnitID.C_FIREMAGE).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/fire mage/fire mage aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_FIREMAGE).ParticleEvt("attack", 0.0f, "Prefabs/Effects/mages/fire mage/fire mage aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The idle fire is attached at node "Bip01 R Hand" at 0.0. It is set only for the C_ and
		// P_ fire master, away from their attack entries above.
		GetUnitInfo(EUnitID.C_FIREMASTER).ParticleEvt("idle", 0.0f, "Prefabs/Effects/mages/fire master/fire master idlefire", "Bip01 R Hand", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_FIREMASTER).ParticleEvt("idle", 0.0f, "Prefabs/Effects/mages/fire master/fire master idlefire", "Bip01 R Hand", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Basher knockback is at 0.52. The P_ basher copies it. The rebel basher keeps the time
		// but points to a different "enemy knockback hit" prefab.
		GetUnitInfo(EUnitID.C_BASHER).ParticleEvt("knockback", 0.52f, "Prefabs/Effects/knights/basher/knockback hit", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_BASHER).ParticleEvt("knockback", 0.52f, "Prefabs/Effects/knights/basher/knockback hit", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_BASHER).ParticleEvt("knockback", 0.52f, "Prefabs/Effects/knights/basher/enemy knockback hit", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The striker attack has three entries: attack at 0.10, attack2 at 0.54 and a line at
		// 0.00. They are listed in that order, not in time order. The P_ striker copies all three.
		GetUnitInfo(EUnitID.C_STRIKER).ParticleEvt("attack", 0.10f, "Prefabs/Effects/knights/striker/striker attack", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_STRIKER).ParticleEvt("attack", 0.54f, "Prefabs/Effects/knights/striker/striker attack2", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_STRIKER).ParticleEvt("attack", 0.00f, "Prefabs/Effects/knights/striker/striker attack line", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_STRIKER).ParticleEvt("attack", 0.10f, "Prefabs/Effects/knights/striker/striker attack", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_STRIKER).ParticleEvt("attack", 0.54f, "Prefabs/Effects/knights/striker/striker attack2", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_STRIKER).ParticleEvt("attack", 0.00f, "Prefabs/Effects/knights/striker/striker attack line", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The defender slash at 0.59 is shared by the C_ and M_ defender, the paladin and the
		// rebel paladin. All four use EID_DEFENDER_SLASH.
		GetUnitInfo(EUnitID.C_DEFENDER).ParticleEvt("attack", 0.59f, EEffectID.EID_DEFENDER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.M_DEFENDER).ParticleEvt("attack", 0.59f, EEffectID.EID_DEFENDER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_PALADIN).ParticleEvt("attack", 0.59f, EEffectID.EID_DEFENDER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_PALADIN).ParticleEvt("attack", 0.59f, EEffectID.EID_DEFENDER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The suppressor's "shield dash" aura is attached at node "Bip01 Prop2" at 0.0. The rebel
		// suppressor copies it.
		GetUnitInfo(EUnitID.C_SUPPRESSOR).ParticleEvt("shield dash", 0.0f, "Prefabs/Effects/defenders/suppressor/shield dash aura", "Bip01 Prop2", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).ParticleEvt("shield dash", 0.0f, "Prefabs/Effects/defenders/suppressor/shield dash aura", "Bip01 Prop2", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The spearman slash at 0.59 uses EID_SPEARMAN_SLASH. The same effect ID is reused by the
		// spartan and long spearman entries with other times.
		GetUnitInfo(EUnitID.C_SPEARMAN).ParticleEvt("attack", 0.59f, EEffectID.EID_SPEARMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.M_SPEARMAN).ParticleEvt("attack", 0.59f, EEffectID.EID_SPEARMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The spartan entries at 0.27 carry offset (0, 0, 0.7). These are the only nonzero offsets
		// in this method; every other call passes a zero vector.
		GetUnitInfo(EUnitID.C_SPARTAN).ParticleEvt("attack", 0.27f, EEffectID.EID_SPEARMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.7f));

		GetUnitInfo(EUnitID.P_SPARTAN).ParticleEvt("attack", 0.27f, EEffectID.EID_SPEARMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.7f));

		// The rebel spartan differs from the C_ and P_ spartan: it uses 0.26 and a zero offset.
		// The rebel spearman on the next line matches the spearman's 0.59.
		GetUnitInfo(EUnitID.C_Rebel_SPARTAN).ParticleEvt("attack", 0.26f, EEffectID.EID_SPEARMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Rebel_SPEARMAN).ParticleEvt("attack", 0.59f, EEffectID.EID_SPEARMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The tutorial spearman uses a string path at 0.68 instead of the shared spearman effect
		// ID.
		GetUnitInfo(EUnitID.C_tutorial_SPEARMAN).ParticleEvt("attack", 0.68f, "Prefabs/Effects/spear mans/spear monster slash", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The long spearman and its rebel variant use EID_SPEARMAN_SLASH at 0.30.
		GetUnitInfo(EUnitID.C_LONGSPEARMAN).ParticleEvt("attack", 0.30f, EEffectID.EID_SPEARMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_LONGSPEARMAN).ParticleEvt("attack", 0.30f, EEffectID.EID_SPEARMAN_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The P_ executioner's attack and attack2 use a path string at 0.19, while the C_
		// executioner below passes EID_EXECUTIONER_SLASH at the same time. Both use
		// EID_EXECUTIONER_POWERWING_SLASH at 0.50 for "power swing".
		GetUnitInfo(EUnitID.P_EXECUTIONER).ParticleEvt("attack", 0.19f, "Prefabs/Effects/spear mans/executioner/paragon executioner slash", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_EXECUTIONER).ParticleEvt("attack2", 0.19f, "Prefabs/Effects/spear mans/executioner/paragon executioner slash", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_EXECUTIONER).ParticleEvt("power swing", 0.50f, EEffectID.EID_EXECUTIONER_POWERWING_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_EXECUTIONER).ParticleEvt("attack", 0.19f, EEffectID.EID_EXECUTIONER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_EXECUTIONER).ParticleEvt("attack2", 0.19f, EEffectID.EID_EXECUTIONER_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_EXECUTIONER).ParticleEvt("power swing", 0.50f, EEffectID.EID_EXECUTIONER_POWERWING_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel executioner's attack is at 0.23 with its own prefab path. Its power swing
		// entry below is identical to the other executioners'.
		GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).ParticleEvt("attack", 0.23f, "Prefabs/Effects/spear mans/executioner/moloch slash", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).ParticleEvt("power swing", 0.50f, EEffectID.EID_EXECUTIONER_POWERWING_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The sweeper channeling is attached to "Bip01 R Hand" at 0.23. The P_ sweeper copies it.
		GetUnitInfo(EUnitID.C_SWEEPER).ParticleEvt("attack", 0.23f, "Prefabs/Effects/spear mans/sweeper/sweeper channeling", "Bip01 R Hand", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_SWEEPER).ParticleEvt("attack", 0.23f, "Prefabs/Effects/spear mans/sweeper/sweeper channeling", "Bip01 R Hand", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rebel cyclops has a single attack slash at 0.97 given by effect ID.
		GetUnitInfo(EUnitID.C_Rebel_CYCLOPS).ParticleEvt("attack", 0.97f, EEffectID.EID_CYCLOPS_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// "giant swing" at 0.30 is shared by the C_ and P_ colossus.
		GetUnitInfo(EUnitID.C_COLOSSUS).ParticleEvt("giant swing", 0.30f, EEffectID.EID_GIANTSWING_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_COLOSSUS).ParticleEvt("giant swing", 0.30f, EEffectID.EID_GIANTSWING_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The rogue slash at 0.41 is shared by the C_, M_ and rebel rogue.
		GetUnitInfo(EUnitID.C_ROGUE).ParticleEvt("attack", 0.41f, EEffectID.EID_ROGUE_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.M_ROGUE).ParticleEvt("attack", 0.41f, EEffectID.EID_ROGUE_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_ROGUE).ParticleEvt("attack", 0.41f, EEffectID.EID_ROGUE_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The ninja stealth smoke is at 0.28 for the C_, P_ and rebel ninja. The shadow and
		// assassin entries below reuse this same ninja prefab path at 0.14, half the ninja time.
		GetUnitInfo(EUnitID.C_NINJA).ParticleEvt("stealth", 0.28f, "Prefabs/Effects/rogues/ninja/stealth smoke", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_NINJA).ParticleEvt("stealth", 0.28f, "Prefabs/Effects/rogues/ninja/stealth smoke", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_NINJA).ParticleEvt("stealth", 0.28f, "Prefabs/Effects/rogues/ninja/stealth smoke", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_SHADOW).ParticleEvt("stealth", 0.14f, "Prefabs/Effects/rogues/ninja/stealth smoke", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_SHADOW).ParticleEvt("stealth", 0.14f, "Prefabs/Effects/rogues/ninja/stealth smoke", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_ASSASSIN).ParticleEvt("stealth", 0.14f, "Prefabs/Effects/rogues/ninja/stealth smoke", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_ASSASSIN).ParticleEvt("stealth", 0.14f, "Prefabs/Effects/rogues/ninja/stealth smoke", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Pirate attack and attack2 share 0.31 with EID_PIRATE_SLASH.
		GetUnitInfo(EUnitID.C_PIRATE).ParticleEvt("attack", 0.31f, EEffectID.EID_PIRATE_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_PIRATE).ParticleEvt("attack2", 0.31f, EEffectID.EID_PIRATE_SLASH, string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The "triple stabs" trail at 0.10 is shared by the C_ and P_ pirate swordsman.
		GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).ParticleEvt("triple stabs", 0.10f, "Prefabs/Effects/rogues/pirate swordman/triple stabs trail", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).ParticleEvt("triple stabs", 0.10f, "Prefabs/Effects/rogues/pirate swordman/triple stabs trail", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// The pirate captain's pistol effect is attached at "Bip01 Prop2" at 0.50. The P_ variant
		// copies it.
		GetUnitInfo(EUnitID.C_PIRATECAPTAIN).ParticleEvt("pistol", 0.50f, "Prefabs/Effects/rogues/pirate captain/pistol fire", "Bip01 Prop2", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_PIRATECAPTAIN).ParticleEvt("pistol", 0.50f, "Prefabs/Effects/rogues/pirate captain/pistol fire", "Bip01 Prop2", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// "ignition" has a smoke entry at "Bip01 Prop1" at 0.20 and an explosion entry with no
		// node at 1.60, which is 1.40 later. The rebel and P_ fire elementalist repeat both
		// entries.
		GetUnitInfo(EUnitID.C_FIREELEMENTALIST).ParticleEvt("ignition", 0.20f, "Prefabs/Effects/elementalists/fire elementalist/ignition smoke", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_FIREELEMENTALIST).ParticleEvt("ignition", 1.60f, "Prefabs/Effects/elementalists/fire elementalist/ignition explosion", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).ParticleEvt("ignition", 0.20f, "Prefabs/Effects/elementalists/fire elementalist/ignition smoke", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).ParticleEvt("ignition", 1.60f, "Prefabs/Effects/elementalists/fire elementalist/ignition explosion", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.P_FIREELEMENTALIST).ParticleEvt("ignition", 0.20f, "Prefabs/Effects/elementalists/fire elementalist/ignition smoke", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.P_FIREELEMENTALIST).ParticleEvt("ignition", 1.60f, "Prefabs/Effects/elementalists/fire elementalist/ignition explosion", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Act boss 1's attack registers a ball on "fire node" and a channeling entry, both at 0.0.
		// A separate "dead" entry is set at 1.33.
		GetUnitInfo(EUnitID.C_Act_Boss_1).ParticleEvt("attack", 0.0f, "Prefabs/Effects/bosses/red witch/red witch ball", "fire node", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_1).ParticleEvt("attack", 0.0f, "Prefabs/Effects/bosses/red witch/red witch channeling", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_1).ParticleEvt("dead", 1.33f, "Prefabs/Effects/bosses/red witch/red witch dead", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Act boss 3 has only a "dead" entry, at 1.44.
		GetUnitInfo(EUnitID.C_Act_Boss_3).ParticleEvt("dead", 1.44f, "Prefabs/Effects/bosses/yellow witch/yellow witch dead", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Act boss 4 has three names. Attack is at "Bip01 R Hand" at 0.30. "poison field" is at
		// node "Bip01 Ponytail12" at 0.17. "dead" is at 3.66, the largest time passed anywhere in
		// this method.
		GetUnitInfo(EUnitID.C_Act_Boss_4).ParticleEvt("attack", 0.30f, "Prefabs/Effects/bosses/miss green/miss green attack", "Bip01 R Hand", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_4).ParticleEvt("poison field", 0.17f, "Prefabs/Effects/bosses/miss green/poison field aura", "Bip01 Ponytail12", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_4).ParticleEvt("dead", 3.66f, "Prefabs/Effects/bosses/miss green/miss green dead", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Act boss 2 has an attack aura at "Bip01 Prop1" at 0.10. "thunder" has three entries: a
		// head effect on "Bip01 Head" and a shield, both at 0.0, and a line at 1.1.
		GetUnitInfo(EUnitID.C_Act_Boss_2).ParticleEvt("attack", 0.10f, "Prefabs/Effects/bosses/miss orange/attack aura", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_2).ParticleEvt("thunder", 0.0f, "Prefabs/Effects/bosses/miss orange/thunder/thunder head", "Bip01 Head", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_2).ParticleEvt("thunder", 0.0f, "Prefabs/Effects/bosses/miss orange/thunder/thunder shield", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_2).ParticleEvt("thunder", 1.1f, "Prefabs/Effects/bosses/miss orange/thunder/thunder line", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Act boss 7 registers seven entries across three names. Attack has two channeling
		// entries, at 0.10 and 0.67. "thunder" has a head, shield and line, with the line at 0.55
		// compared with 1.1 for act boss 2. "meteo strike" has a ball on "Bip01 Prop1" and an
		// aura, both at 0.0.
		GetUnitInfo(EUnitID.C_Act_Boss_7).ParticleEvt("attack", 0.10f, "Prefabs/Effects/bosses/miss purple/miss purple channeling", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_7).ParticleEvt("attack", 0.67f, "Prefabs/Effects/bosses/miss purple/miss purple channeling2", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_7).ParticleEvt("thunder", 0.0f, "Prefabs/Effects/bosses/miss purple/thunder head purple", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_7).ParticleEvt("thunder", 0.0f, "Prefabs/Effects/bosses/miss purplee/thunder shield purple", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_7).ParticleEvt("thunder", 0.55f, "Prefabs/Effects/bosses/miss purple/thunder line purple", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_7).ParticleEvt("meteo strike", 0.0f, "Prefabs/Effects/bosses/miss purple/miss purple ball", "Bip01 Prop1", EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Act_Boss_7).ParticleEvt("meteo strike", 0.0f, "Prefabs/Effects/bosses/miss purple/miss purple meteo aura", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Dungeon boss 3 has a "dead" entry at 1.65. Dungeon boss 4's "dead" entry on the next
		// lines is at 0.0.
		GetUnitInfo(EUnitID.C_Dungeon_Boss_3).ParticleEvt("dead", 1.65f, "Prefabs/Effects/bosses/athos/athos dead", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		GetUnitInfo(EUnitID.C_Dungeon_Boss_4).ParticleEvt("dead", 0.0f, "Prefabs/Effects/bosses/black beard/black beard dead", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Dungeon boss 5 has a single attack slash at 0.93, given by path.
		GetUnitInfo(EUnitID.C_Dungeon_Boss_5).ParticleEvt("attack", 0.93f, "Prefabs/Effects/bosses/vulcan/vulcan slash", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Dungeon boss 6 registers two "dead" entries, at 0.3 and 1.3, one second apart.
		GetUnitInfo(EUnitID.C_Dungeon_Boss_6).ParticleEvt("dead", 0.3f, "Prefabs/Effects/bosses/snow queen/snow queen dead", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
		GetUnitInfo(EUnitID.C_Dungeon_Boss_6).ParticleEvt("dead", 1.3f, "Prefabs/Effects/bosses/snow queen/snow queen dead star", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));

		// Dungeon boss 7 has a "resurrection" entry at 1.45. This is the last registration in the
		// method.
		GetUnitInfo(EUnitID.C_Dungeon_Boss_7).ParticleEvt("resurrection", 1.45f, "Prefabs/Effects/bosses/jack/resurrection laser", string.Empty, EPSpawnType.Parent, 0.0f, new Vector3(0.0f, 0.0f, 0.0f));
	}
}
