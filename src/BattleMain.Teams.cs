/*
 * Builds the two opposing battle teams, either from the battleSetup record's per-slot stat fields
 * or, outside editor mode, from the party1 and party2 entries plus league items and difficulty
 * bonuses. In both paths each unit is fetched through OBJFACTORY, named, turned, given stats and
 * equipment, and appended to team1Units or team2Units. Each team's class list is then passed to
 * DeterminePartyType, and its result picks the formation in SetPartyPositions. After placement the
 * map is analysed and class combos are applied. A final pass initialises every unit and sums each
 * team's hit points for the UI.
 */
using UnityEngine;
using System.Collections.Generic;


/*****************
In Code idioms used for condition checking:
CheckCondition_Name called once in Update with no options only Done
	will be condition true once and per Update run checked to be true (So if condition can not be fulfilled every update this is not the right option!)
GetConditionValue_Name can be called without parameters and is guarenteed to return the same result in one frame
	value will be calculated once, stored and returned on subsequent calls
*****************/

public partial class BattleMain : MonoBehaviour 
{
    /// <summary>
    /// Runs one of two build paths chosen by bUseBattleSetup and isEditorMode. When bUseBattleSetup
    /// is false and isEditorMode is true, neither path runs, yet the closing loops still initialise
    /// whatever team1Units and team2Units already hold. Those lists are appended to, not cleared,
    /// here, so calling this twice would add a second set of units. BATTLESTATE is set to BS_INIT
    /// only in the battle-setup path.
    /// </summary>
    private void InitTeams()
    {
        #region DEBUG CODE
        if(isEditorMode)
        {
        }
        #endregion

       
        //BATTLE MODIFIERS
        float vitalatyRate = 4.0f;
        // Stat multipliers shared by both paths: a vitality point is worth 4 hit points, defense
        // is scaled by 1.3 and attack is taken one to one. For example, vitality 10, defense 10
        // and attack 10 give +40 HP, armor 13 and attack 10.
        float attackRate = 1.0f;
        float defenseRate = 1.3f;

        //#### BATTLE SETUP ####
        //Check to see if battle setup is enabled and use this to create the party set
        if (bUseBattleSetup)
        {
            //Create party 1
            List<EUnitClass> team1Comp = new List<EUnitClass>();
            // Each team keeps its own class list so its formation can be classified once all its
            // members are built; entry x of the list belongs to slot x.
            List<EUnitClass> team2Comp = new List<EUnitClass>();
            // One variable is reused for every unit of both teams. GetUnit fills it through ref at
            // the top of each iteration, and the unit is stored in the team list before the next
            // call replaces it.
            BaseUnit unit = null;  
            // Team size comes from team1UnitIDs, so every team1 equipment ID and rank list must
            // hold at least as many entries, or the item lookups throw at index x.
            for (int x = 0; x < team1UnitIDs.Count; x++)
            {
                // The code after this call dereferences unit at once, so GetUnit must leave a
                // usable unit in it.
                OBJFACTORY.GetUnit(team1UnitIDs[x], ref unit);

                //Get the comp list for the unit party type evaluation later
                team1Comp.Add(unit.spawnClass);

                //Rotate the spawn units to face the proper direction
                unit.gameObject.transform.Rotate(Vector3.up, -90.0f);

                //Catch the INFO Tab Unit ID from the BattleSetup Record and map it our the base unit name so we can access the right unit later on
                //So instead of Unit1 we will get Unit SkyGuardSergeant for example
                unit.name = "Unit 1_" + (x + 1).ToString() + " " + team1UnitIDs[x];


               // Modify Member Slot 1 Here
                if (x == 0)
                {
                    // Vitality is added on top of the unit's own hit points, e.g. 250 HP with
                    // vitality_T1S1 of 5 becomes 250 + 5*4 = 270. Only indices 0 to 5 have a slot
                    // block, so a seventh or later member keeps its factory stats.
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T1S1 * vitalatyRate);
                    // Max hit points are reset to the boosted value so the unit starts the battle
                    // at full health.
                    unit.maxHitPoints = unit.hitPoints;
                    // Unlike hit points, armor and attack replace the unit's own values rather
                    // than adding to them: defense_T1S1 of 10 gives armor 13 whatever the unit had
                    // before.
                    unit.armor = battleSetup.defense_T1S1 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T1S1 * attackRate;
                }

                // Modify Member Slot 2 Here
                if (x == 1)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T1S2 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T1S2 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T1S2 * attackRate;
                }

                // Modify Member Slot 3 Here
                if (x == 2)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T1S3 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T1S3 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T1S3 * attackRate;
                }

                // Modify Member Slot 4 Here
                if (x == 3)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T1S4 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T1S4 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T1S4 * attackRate;
                }

                // Modify Member Slot 5 Here
                if (x == 4)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T1S5 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T1S5 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T1S5 * attackRate;
                }

                // Modify Member Slot 6 Here
                if (x == 5)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T1S6 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T1S6 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T1S6 * attackRate;
                }


                // Add ITEM effects to the Unit here
                //Equip the items to the unit as well
                unit.itemsEquiped.Add(new BaseItem(team1WeapIDs[x],team1WeapRankIDs[x]));
                // Five items are appended in the fixed order weapon, shield, armor, move,
                // accessory. The list is not cleared first in this path, so any items the unit
                // already carries stay ahead of them.
                unit.itemsEquiped.Add(new BaseItem(team1ShieldIDs[x],team1ShieldRankIDs[x]));
                unit.itemsEquiped.Add(new BaseItem(team1ArmorIDs[x],team1ArmorRankIDs[x]));
                unit.itemsEquiped.Add(new BaseItem(team1MoveIDs[x],team1MoveRankIDs[x]));
                unit.itemsEquiped.Add(new BaseItem(team1AccessIDs[x],team1AccessRankIDs[x]));
                
              


                //Add to the battle team
                team1Units.Add(unit);                
            }

            //Determine the team party type based
            EPartyType partyType = DeterminePartyType(team1Comp.ToArray());

            //Set the party positions
            SetPartyPositions(ETeamType.TT_TEAM1, partyType, team1Units);

            //If need to set inidividual positions Set the individual unit position offset (will over write original set marks
            if(bUseSpawnOffset)
                SetPartyPositionOffsets(team1Units);


            //Create party 2
            for (int x = 0; x < team2UnitIDs.Count; x++)
            {
                // Team 2 follows the team 1 recipe with the T2 fields of battleSetup, but turns
                // +90 degrees instead of -90.
                OBJFACTORY.GetUnit(team2UnitIDs[x], ref unit);

                //Get the comp list for the unit party type evaluation later
                team2Comp.Add(unit.spawnClass);

                //Rotate the spawn units to face the proper direction
                unit.gameObject.transform.Rotate(Vector3.up, 90.0f);

                //Catch the INFO Tab Unit ID from the BattleSetup Record and map it our the base unit name so we can access the right unit later on
                //So instead of Unit1 we will get Unit SkyGuardSergeant for example
                unit.name = "Unit 2_" + (x + 1).ToString() + " " + team2UnitIDs[x];


               // Modify Member Slot 1 Here
                if (x == 0)
                {
                    // Same formula as team 1, e.g. 300 HP with vitality_T2S1 of 10 gives 300 + 40
                    // = 340.
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T2S1 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T2S1 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T2S1 * attackRate;
                }

                // Modify Member Slot 2 Here
                if (x == 1)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T2S2 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T2S2 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T2S2 * attackRate;
                }

                // Modify Member Slot 3 Here
                if (x == 2)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T2S3 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T2S3 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T2S3 * attackRate;
                }

                // Modify Member Slot 4 Here
                if (x == 3)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T2S4 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T2S4 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T2S4 * attackRate;
                }

                // Modify Member Slot 5 Here
                if (x == 4)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T2S5 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T2S5 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T2S5 * attackRate;
                }

                // Modify Member Slot 6 Here
                if (x == 5)
                {
                    unit.hitPoints = unit.hitPoints + (battleSetup.vitality_T2S6 * vitalatyRate);
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = battleSetup.defense_T2S6 * defenseRate;
                    unit.baseAttackDamage = battleSetup.attack_T2S6 * attackRate;
                }

                // Add ITEM effects to the Unit here
                //Equip the items to the unit as well
                unit.itemsEquiped.Add(new BaseItem(team2WeapIDs[x],team2WeapRankIDs[x]));
                unit.itemsEquiped.Add(new BaseItem(team2ShieldIDs[x],team2ShieldRankIDs[x]));
                unit.itemsEquiped.Add(new BaseItem(team2ArmorIDs[x],team2ArmorRankIDs[x]));
                unit.itemsEquiped.Add(new BaseItem(team2MoveIDs[x],team2MoveRankIDs[x]));
                unit.itemsEquiped.Add(new BaseItem(team2AccessIDs[x],team2AccessRankIDs[x]));
                



                //Add to the battle team
                team2Units.Add(unit);
            }

            //Determine the team party type based
            partyType = DeterminePartyType(team2Comp.ToArray());

            //Set the party positions
            SetPartyPositions(ETeamType.TT_TEAM2, partyType, team2Units);

            //If need to set inidividual positions Set the individual unit position offset (will over write original set marks
            if (bUseSpawnOffset)
                SetPartyPositionOffsets(team2Units);
            
            //Generate the map
            AnalyseMapInit();

            //Check if we should be showing the terrain grid
            if (bShowGrid)
                CreateTerrainGrid();

            // Class combos run last, after both teams are positioned and the map is analysed, team
            // 1 first.
            Apply_ClassCombo(ETeamType.TT_TEAM1, team1Units);
            Apply_ClassCombo(ETeamType.TT_TEAM2, team2Units);
           
            //Final init
            BATTLESTATE = EBattleState.BS_INIT;
        }//#### END BATTLE SETUP
        else if (!isEditorMode)
        {
            // Live-game path: stats come from the party1 and party2 entries, indexed in step with
            // the unit ID lists. party1 and party2 must therefore have at least as many entries as
            // team1UnitIDs and team2UnitIDs.
            List<EUnitClass> team1Comp = new List<EUnitClass>();
            List<EUnitClass> team2Comp = new List<EUnitClass>();
            BaseUnit unit = null;
            // Cleared before the loop and appended once per unit, so party1Rarity[x] belongs to
            // slot x of this build.
            party1Rarity.Clear();
            for (int x = 0; x < team1UnitIDs.Count; x++)
            {
                OBJFACTORY.GetUnit(team1UnitIDs[x], ref unit);
                //unit info
                {//Get the comp list for the unit party type evaluation later
                // The brace opened here closes just before team1Units.Add, so everything from the
                // class list to the league items forms one block per unit.
                team1Comp.Add(unit.spawnClass);

                //Rotate the spawn units to face the proper direction
                unit.gameObject.transform.Rotate(Vector3.up, -90.0f);

                //Catch the INFO Tab Unit ID from the BattleSetup Record and map it our the base unit name so we can access the right unit later on
                //So instead of Unit1 we will get Unit SkyGuardSergeant for example
                unit.name = "Unit 1_" + (x + 1).ToString() + " " + team1UnitIDs[x];


                // Modify Member Slot 1 Here
              
                    unit.hitPoints = 100.0f + ((party1[x].VITAL + party1[x].VITAL_ADD) * vitalatyRate);
                    // Hit points start from a flat 100 rather than the unit's factory value, e.g.
                    // VITAL 20 and VITAL_ADD 5 give 100 + 25*4 = 200. maxHitPoints is captured
                    // here, before the league items below; those items raise hitPoints but leave
                    // maxHitPoints at this value.
                    unit.maxHitPoints =unit.hitPoints;
                    // Base and added stats are summed before scaling, e.g. DEF 10 with DEF_ADD 4
                    // gives (10+4)*1.3 = 18.2 armor, and ATK 12 with ATK_ADD 3 gives 15 attack.
                    unit.armor = (party1[x].DEF + party1[x].DEF_ADD) * defenseRate;
                    unit.baseAttackDamage = (party1[x].ATK + party1[x].ATK_ADD) * attackRate;
                    // The skill ID and level are copied from the party entry unchanged.
                    unit.m_ePSkillID = party1[x].m_ePSkillID;
                    unit.m_iPSkillLevel = party1[x].m_iPSkillLevel;

                //Add Unit Equipment
                 unit.itemsEquiped.Clear();
                // Equipment is rebuilt from the hero's inventory: the list is emptied first, then
                // one BaseItem is added per inventory item, with itemID cast to EItemID and star
                // cast to EItemRank.
                foreach (ItemUI heroItem in party1[x].heroinven.item)
                {
                    unit.itemsEquiped.Add(new BaseItem((EItemID)(heroItem.itemID),(EItemRank)(heroItem.star)));
                }

                
                   // Rarity is recorded in build order, one entry per member.
                   party1Rarity.Add(party1[x].rarity);


                
                
                //Item Effect
                myLeagueItems.Clear();
                // The player's league items are fetched again for every unit, and every item in
                // the list applies to each team 1 member. One vitality item with three members
                // therefore raises all three.
                myLeagueItems = PlayerData.instance.LeagueInventory.GetHaveLeagueItems();
                foreach (LeagueItem tmp in myLeagueItems)
                {
                    // Each owned item is looked up in leagueItemDB by ID, and lev picks which star
                    // value applies. A lev outside 1 to 5 matches no branch and adds nothing.
                    LeagueItemData leagueitem =PlayerData.instance.leagueItemDB.GetLeagueItemData (tmp.leagueitemID);

                    // Vitality items add a flat 100 plus the star value times 4, since
                    // multiplication binds first: Stat2Star of 5 at lev 2 adds 100 + 20 = 120 HP.
                    if (leagueitem.StatEffected == EUnitStatistic.USTAT_VITATLITY)
                    {
                        if(tmp.lev == 1)
                            unit.hitPoints += 100 + leagueitem.Stat1Star * vitalatyRate;
                        else if (tmp.lev == 2)
                            unit.hitPoints += 100+ leagueitem.Stat2Star * vitalatyRate;
                        else if (tmp.lev == 3)
                            unit.hitPoints += 100 + leagueitem.Stat3Star * vitalatyRate;
                        else if (tmp.lev == 4)
                            unit.hitPoints += 100 + leagueitem.Stat4Star * vitalatyRate;
                        else if (tmp.lev == 5)
                            unit.hitPoints += 100 + leagueitem.Stat5Star * vitalatyRate;
                    }
                    else if (leagueitem.StatEffected == EUnitStatistic.USTAT_DAMAGE)
                    {
                        // Damage items add the star value times attackRate to base attack, e.g.
                        // Stat3Star of 8 at lev 3 adds 8.
                        if (tmp.lev == 1)
                            unit.baseAttackDamage += (leagueitem.Stat1Star * attackRate);
                        else if (tmp.lev == 2)
                            unit.baseAttackDamage += (leagueitem.Stat2Star * attackRate);
                        else if (tmp.lev == 3)
                            unit.baseAttackDamage += (leagueitem.Stat3Star * attackRate);
                        else if (tmp.lev == 4)
                            unit.baseAttackDamage += (leagueitem.Stat4Star * attackRate);
                        else if (tmp.lev == 5)
                            unit.baseAttackDamage += (leagueitem.Stat5Star * attackRate);
                    }
                    else if (leagueitem.StatEffected == EUnitStatistic.USTAT_DEFENSE)
                    {
                        // Defense items add the star value times 1.3 to armor, e.g. Stat1Star of
                        // 10 at lev 1 adds 13.
                        if (tmp.lev == 1)
                            unit.armor += (leagueitem.Stat1Star * defenseRate);
                        else if (tmp.lev == 2)
                            unit.armor += (leagueitem.Stat2Star* defenseRate);
                        else if (tmp.lev == 3)
                            unit.armor += (leagueitem.Stat3Star* defenseRate);
                        else if (tmp.lev == 4)
                            unit.armor += (leagueitem.Stat4Star* defenseRate);
                        else if (tmp.lev == 5)
                            unit.armor += (leagueitem.Stat5Star*defenseRate);
                    }
                    else if(leagueitem.StatEffected == EUnitStatistic.USTAT_LIFEREGEN)
                    {
                        // Life regeneration is a fraction of maxHitPoints, which here still holds
                        // the value from before the league items: Stat1Star of 0.02 on a unit with
                        // 200 max HP adds 4 to hpRegenAmount. Vitality items do not touch
                        // maxHitPoints, so item order does not change this result.
                        if (tmp.lev == 1)
                            unit.hpRegenAmount += (leagueitem.Stat1Star * unit.maxHitPoints);
                        else if (tmp.lev == 2)
                            unit.hpRegenAmount += (leagueitem.Stat2Star * unit.maxHitPoints);
                        else if (tmp.lev == 3)
                            unit.hpRegenAmount += (leagueitem.Stat3Star * unit.maxHitPoints);
                        else if (tmp.lev == 4)
                            unit.hpRegenAmount += (leagueitem.Stat4Star * unit.maxHitPoints);
                        else if (tmp.lev == 5)
                            unit.hpRegenAmount += (leagueitem.Stat5Star * unit.maxHitPoints);
                    }
                }
                //ITEM Effect

                    
                //Add to the battle team
                }team1Units.Add(unit);
            }

            // Team 2 rarity is cleared and rebuilt per slot in the same way as party1Rarity.
            party2Rarity.Clear();

            // Team 2 is built from party2 in the same way, except that hit points depend on mode
            // and difficulty and the opponent's league items are used instead of the player's.
            for (int x = 0; x < team2UnitIDs.Count; x++)
            {
                OBJFACTORY.GetUnit(team2UnitIDs[x], ref unit);


                {//Get the comp list for the unit party type evaluation later
                team2Comp.Add(unit.spawnClass);

                //Rotate the spawn units to face the proper direction
                unit.gameObject.transform.position = spawnLocations[x+6];
                // In this path team 2 is also moved to spawnLocations[x+6] before turning. Slot x
                // therefore uses entry x+6, and spawnLocations needs at least 6 plus
                // team2UnitIDs.Count entries.
                unit.gameObject.transform.Rotate(Vector3.up, 90.0f);

                //Catch the INFO Tab Unit ID from the BattleSetup Record and map it our the base unit name so we can access the right unit later on
                //So instead of Unit1 we will get Unit SkyGuardSergeant for example
                unit.name = "Unit 2_" + (x + 1).ToString() + " " + team2UnitIDs[x];


               // Modify Member Slot 1 Here
                unit.m_ePSkillID = party2[x].m_ePSkillID;
                unit.m_iPSkillLevel = party2[x].m_iPSkillLevel;

                    // In defend, league or challenge mode the enemy gets the plain formula, e.g.
                    // VITAL 20 with VITAL_ADD 0 gives 100 + 80 = 180 HP.
                    if (PlayerData.instance.bDefend || PlayerData.instance.bLeague || PlayerData.instance.ChallengeMode)
                    {
                        unit.hitPoints = 100.0f + ((party2[x].VITAL + party2[x].VITAL_ADD) * vitalatyRate);
                    }
                    else 
                    {
                        // Otherwise difficulty adds a flat bonus: that same unit gets 480 on hard,
                        // 280 on normal and 180 on easy. A difficulty matching none of the three
                        // leaves hitPoints at the value the unit came with.
                        if (PlayerData.instance.battleDifficulty == Difficulty.hard)
                            unit.hitPoints = 100.0f + ((party2[x].VITAL + party2[x].VITAL_ADD) * vitalatyRate) + 300;
                        else if (PlayerData.instance.battleDifficulty == Difficulty.normal)
                            unit.hitPoints = 100.0f + ((party2[x].VITAL + party2[x].VITAL_ADD) * vitalatyRate) + 100;
                        else if (PlayerData.instance.battleDifficulty == Difficulty.easy)
                            unit.hitPoints = 100.0f + ((party2[x].VITAL + party2[x].VITAL_ADD) * vitalatyRate);
                    }
                    // maxHitPoints takes the difficulty-adjusted value, before league items are
                    // added.
                    unit.maxHitPoints = unit.hitPoints;
                    unit.armor = (party2[x].DEF + party2[x].DEF_ADD) * defenseRate;
                    unit.baseAttackDamage = (party2[x].ATK + party2[x].ATK_ADD) * attackRate;

                // Equipment is rebuilt from the party2 inventory with the same casts as team 1.
                unit.itemsEquiped.Clear();
                foreach (ItemUI heroItem in party2[x].heroinven.item)
                {
                    unit.itemsEquiped.Add(new BaseItem((EItemID)(heroItem.itemID),(EItemRank)(heroItem.star)));
                }

                // Outside defend and league modes, Set_Rarity_FromData is called on the entry
                // before its rarity is read into party2Rarity. In those two modes the rarity is
                // read as it stands.
                if (PlayerData.instance.bDefend || PlayerData.instance.bLeague)
                {
                    

                    
                }
                else 

                {
                    party2[x].Set_Rarity_FromData();
                }

                party2Rarity.Add(party2[x].rarity);


                //Item Effect
                
                     oppLeagueItems.Clear();
                    // The stage's opponent items are copied into a new list, so the Clear at the
                    // start of the next iteration empties that copy and leaves
                    // currentStageOppLeagueItem intact. Every item applies to each team 2 member.
                    oppLeagueItems = new List<LeagueItem>(PlayerData.instance.currentStageOppLeagueItem);
                    foreach (LeagueItem tmp in oppLeagueItems)
                    {
                        // The lookup and the per-level branches mirror team 1, so a lev outside 1
                        // to 5 adds nothing.
                        LeagueItemData leagueitem = PlayerData.instance.leagueItemDB.GetLeagueItemData(tmp.leagueitemID);

                        // Vitality again adds 100 plus the star value times 4, e.g. Stat5Star of
                        // 10 at lev 5 adds 140.
                        if (leagueitem.StatEffected == EUnitStatistic.USTAT_VITATLITY)
                        {
                            if(tmp.lev == 1)
                                unit.hitPoints += 100 + leagueitem.Stat1Star * vitalatyRate; 
                            else if (tmp.lev == 2)
                                unit.hitPoints += 100 + leagueitem.Stat2Star * vitalatyRate;
                            else if (tmp.lev == 3)
                                unit.hitPoints += 100 + leagueitem.Stat3Star * vitalatyRate;
                            else if (tmp.lev == 4)
                                unit.hitPoints += 100 + leagueitem.Stat4Star * vitalatyRate;
                            else if (tmp.lev == 5)
                                unit.hitPoints += 100 + leagueitem.Stat5Star * vitalatyRate;
                        }
                        else if (leagueitem.StatEffected == EUnitStatistic.USTAT_DAMAGE)
                        {
                            // Damage uses the same one-to-one scaling as team 1, e.g. Stat2Star of
                            // 6 at lev 2 adds 6 attack.
                            if (tmp.lev == 1)
                                unit.baseAttackDamage += (leagueitem.Stat1Star * attackRate);
                            else if (tmp.lev == 2)
                                unit.baseAttackDamage += (leagueitem.Stat2Star * attackRate);
                            else if (tmp.lev == 3)
                                unit.baseAttackDamage += (leagueitem.Stat3Star * attackRate);
                            else if (tmp.lev == 4)
                                unit.baseAttackDamage += (leagueitem.Stat4Star * attackRate);
                            else if (tmp.lev == 5)
                                unit.baseAttackDamage += (leagueitem.Stat5Star * attackRate);
                        }
                        else if (leagueitem.StatEffected == EUnitStatistic.USTAT_DEFENSE)
                        {
                            // Defense adds the star value times 1.3, e.g. Stat4Star of 20 at lev 4
                            // adds 26 armor.
                            if (tmp.lev == 1)
                                unit.armor += (leagueitem.Stat1Star * defenseRate);
                            else if (tmp.lev == 2)
                                unit.armor += (leagueitem.Stat2Star * defenseRate);
                            else if (tmp.lev == 3)
                                unit.armor += (leagueitem.Stat3Star * defenseRate);
                            else if (tmp.lev == 4)
                                unit.armor += (leagueitem.Stat4Star * defenseRate);
                            else if (tmp.lev == 5)
                                unit.armor += (leagueitem.Stat5Star * defenseRate);
                        }
                       else if(leagueitem.StatEffected == EUnitStatistic.USTAT_LIFEREGEN)
                       {
                           // For this team, the life-regen star value is also multiplied by the
                           // unit's maxHitPoints, matching team 1.
                           if (tmp.lev == 1)
                               unit.hpRegenAmount += (leagueitem.Stat1Star * unit.maxHitPoints);
                           else if (tmp.lev == 2)
                               unit.hpRegenAmount += (leagueitem.Stat2Star * unit.maxHitPoints);
                           else if (tmp.lev == 3)
                               unit.hpRegenAmount += (leagueitem.Stat3Star * unit.maxHitPoints);
                           else if (tmp.lev == 4)
                               unit.hpRegenAmount += (leagueitem.Stat4Star * unit.maxHitPoints);
                           else if (tmp.lev == 5)
                               unit.hpRegenAmount += (leagueitem.Stat5Star * unit.maxHitPoints);
                       }
                    }
                //ITEM Effect

                
                //Add to the battle team
                }team2Units.Add(unit);
            }

            //Determine the team party type based
            EPartyType partyType = DeterminePartyType(team1Comp.ToArray());

            //Set the party positions
            SetPartyPositions(ETeamType.TT_TEAM1, partyType, team1Units);

            //If need to set inidividual positions Set the individual unit position offset (will over write original set marks
            if (bUseSpawnOffset)
                SetPartyPositionOffsets(team1Units);


            // In this path both teams are fully built before either is positioned. Each formation
            // still comes from that team's own class list.
            partyType = DeterminePartyType(team2Comp.ToArray());

            //Set the party positions
            SetPartyPositions(ETeamType.TT_TEAM2, partyType, team2Units);
            
            if (bUseSpawnOffset)
                SetPartyPositionOffsets(team2Units);

            // Map analysis follows placement of both teams, as in the battle-setup path; unlike
            // that path, BATTLESTATE is not set here.
            AnalyseMapInit();
            if (bShowGrid)
                CreateTerrainGrid();

            // Combos are applied to each team's final unit list, team 1 first.
            Apply_ClassCombo(ETeamType.TT_TEAM1, team1Units);
            Apply_ClassCombo(ETeamType.TT_TEAM2, team2Units);
        }


        // This pass runs after either build path, and also when neither ran. Slot indices restart
        // at 0 for each team.
        int index = 0;
        foreach (BaseUnit unit in team1Units)
        {
            unit.teamType = ETeamType.TT_TEAM1;
            // The slot index is cast to byte, so it holds team sizes up to 255.
            unit.m_bSlotIndex = (byte)index;
            // Setup runs in the order InitUnit, InitData, InitSkills, then animation events are
            // hooked, all before hit points are summed.
            unit.InitUnit();
            unit.InitData();
            unit.InitSkills();
            InitUnitAnimEvent(unit);
            // team1Health is added to without being reset here, using hitPoints as they stand
            // after the init calls. For example, units of 200, 250 and 300 HP add 750.
            team1Health += unit.hitPoints;
            // One in-game health display is created per unit game object.
            CreateInGameHP_Team1(unit.gameObject);
            index++;
        }

        int index2 = 0;
        foreach (BaseUnit unit in team2Units)
        {
            unit.teamType = ETeamType.TT_TEAM2;
            // Team 2 stores its slot in m_bSlotIndex2 rather than m_bSlotIndex, with the same
            // 0-based count.
            unit.m_bSlotIndex2 = (byte)index2;
            unit.InitUnit();
            unit.InitData();
             unit.InitSkills();
            InitUnitAnimEvent(unit);
            // team2Health accumulates the same way as team1Health.
            team2Health += unit.hitPoints;
            CreateInGameHP_Team2(unit.gameObject);
            index2++;
        }

        // The summed totals become the UI's maximum team health only when battleUIInfo is
        // assigned. Otherwise they remain in team1Health and team2Health alone.
        if (battleUIInfo != null)
        {
            battleUIInfo.Team1MaxHealth = team1Health;
            battleUIInfo.Team2MaxHealth = team2Health;
        }
    }

    /// <summary>
    /// Classifies a team from its class list. Members are counted per class, then an if/else chain
    /// is tested top to bottom and the first matching rule wins, so rule order settles overlaps. If
    /// none matches, PT_NOTESET is returned. An empty array gives zero of every class and so
    /// PT_NOCOMBO.
    /// </summary>
    private EPartyType DeterminePartyType(EUnitClass[] partyComposition)
    {
        //default 
        EPartyType partyType = EPartyType.PT_NOTESET;

        // Only the Length of each FindAll result is used, so these act as per-class counts. A
        // member whose class is not one of these nine adds to no count.
        EUnitClass[] numbersGoliath = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_GOLIATH; });
        EUnitClass[] numbersKnight = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_KNIGHT; });
        EUnitClass[] numbersSpearMan = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_SPEARMAN; });
        EUnitClass[] numbersDefender = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_DEFENDER; });
        EUnitClass[] numbersSwordsMan = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_SWORDSMAN; });
        //New Archer Mage
        EUnitClass[] numbersArcher = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_ARCHER; });
        // Archer, elementalist and mage make up the ranged group checked by the five-of-a-kind
        // ranged rule. The five-of-a-kind melee rule checks the other six classes.
        EUnitClass[] numbersRogue = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_ROGUE; });
        EUnitClass[] numbersElements = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_ELEMENTALIST; });
        // The rules run in this order: no combo (at most one goliath and at most two of any other
        // class), six of a kind, five melee, five ranged, four of one class with the rest small,
        // two triples, a triple plus two goliaths, four of a class plus two goliaths, then a
        // goliath pair or a single triple. Because no combo allows only one goliath, two goliaths
        // already make a combo.
        EUnitClass[] numbersMage = System.Array.FindAll<EUnitClass>(partyComposition, delegate (EUnitClass x) { return x == EUnitClass.UC_MAGE; });


        //No combo
        if (numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersRogue.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_NOCOMBO;

        //1
        else if (numbersGoliath.Length == 6 || numbersKnight.Length == 6 || numbersSpearMan.Length == 6 || numbersDefender.Length == 6 || numbersSwordsMan.Length == 6 || numbersArcher.Length == 6 || numbersRogue.Length == 6 || numbersElements.Length == 6 || numbersMage.Length == 6)
            partyType = EPartyType.PT_1COMBO6SAME;

        //2
        else if (numbersGoliath.Length == 5 || numbersKnight.Length == 5 || numbersSpearMan.Length == 5 || numbersDefender.Length == 5 || numbersSwordsMan.Length == 5 || numbersRogue.Length == 5)
            partyType = EPartyType.PT_1COMBO5MELEE;

        //2.5
        else if (numbersArcher.Length == 5 || numbersElements.Length == 5 || numbersMage.Length == 5)
            partyType = EPartyType.PT_1COMBO5RANGED;

        //3
        else if (numbersGoliath.Length == 4 && numbersKnight.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersRogue.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO4GOLIATHS2SOLO;

        //4
        else if (numbersKnight.Length == 4 && numbersGoliath.Length <= 1 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersRogue.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO4KNIGHTS2SOLO;

        //4.5 NEW!
        else if (numbersRogue.Length == 4 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO4ROGUES2SOLO;

        //5
        else if (numbersSpearMan.Length == 4 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO4SPEARMAN2SOLO;

        //6
        else if (numbersDefender.Length == 4 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSpearMan.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO4DEFENDERS2SOLO;

        //7
        else if (numbersSwordsMan.Length == 4 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO4SWORDSMAN2SOLO;

        //8
        else if (numbersArcher.Length == 4 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO4ARCHER2SOLO;

        //8.5
        else if (numbersElements.Length == 4 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersArcher.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO4ELEMENTALIST2SOLO;

        //9
        else if (numbersMage.Length == 4 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersSwordsMan.Length <= 2)
            partyType = EPartyType.PT_1COMBO4MAGE2SOLO;

        //10
        //2Combo3
        else if ((numbersKnight.Length == 3 && numbersGoliath.Length == 3) || (numbersKnight.Length == 3 && numbersRogue.Length == 3) || (numbersKnight.Length == 3 && numbersSpearMan.Length == 3) || (numbersKnight.Length == 3 && numbersDefender.Length == 3) || (numbersKnight.Length == 3 && numbersArcher.Length == 3) || (numbersKnight.Length == 3 && numbersElements.Length == 3) || (numbersKnight.Length == 3 && numbersSwordsMan.Length == 3) || (numbersKnight.Length == 3 && numbersMage.Length == 3))
            partyType = EPartyType.PT_2COMBO3KNIGHTS;

        //11
        else if ((numbersGoliath.Length == 3 && numbersRogue.Length == 3) || (numbersGoliath.Length == 3 && numbersSpearMan.Length == 3) || (numbersGoliath.Length == 3 && numbersDefender.Length == 3) || (numbersGoliath.Length == 3 && numbersArcher.Length == 3) || (numbersGoliath.Length == 3 && numbersElements.Length == 3) || (numbersGoliath.Length == 3 && numbersSwordsMan.Length == 3) || (numbersGoliath.Length == 3 && numbersMage.Length == 3))
            partyType = EPartyType.PT_2COMBO3GOLIATHS;

        //12
        else if ((numbersSpearMan.Length == 3 && numbersDefender.Length == 3) || (numbersSpearMan.Length == 3 && numbersSwordsMan.Length == 3) || (numbersSpearMan.Length == 3 && numbersRogue.Length == 3) || (numbersSpearMan.Length == 3 && numbersArcher.Length == 3) || (numbersSpearMan.Length == 3 && numbersMage.Length == 3) || (numbersSpearMan.Length == 3 && numbersElements.Length == 3))
            partyType = EPartyType.PT_2COMBO3SPEARMAN;

        //13
        else if ((numbersDefender.Length == 3 && numbersSwordsMan.Length == 3) || (numbersDefender.Length == 3 && numbersRogue.Length == 3) || (numbersDefender.Length == 3 && numbersArcher.Length == 3) || (numbersDefender.Length == 3 && numbersMage.Length == 3) || (numbersDefender.Length == 3 && numbersElements.Length == 3))
            partyType = EPartyType.PT_2COMBO3DEFENDERS;

        //14
        else if ((numbersSwordsMan.Length == 3 && numbersRogue.Length == 3) || (numbersSwordsMan.Length == 3 && numbersArcher.Length == 3) || (numbersSwordsMan.Length == 3 && numbersMage.Length == 3) || (numbersSwordsMan.Length == 3 && numbersElements.Length == 3))
            partyType = EPartyType.PT_2COMBO3SWORDSMAN;

        //15
        else if ((numbersRogue.Length == 3 && numbersArcher.Length == 3) || (numbersRogue.Length == 3 && numbersMage.Length == 3) || (numbersRogue.Length == 3 && numbersElements.Length == 3))
            partyType = EPartyType.PT_2COMBO3ROGUES;

        //16 New
        else if ((numbersArcher.Length == 3 && numbersMage.Length == 3) || (numbersArcher.Length == 3 && numbersElements.Length == 3))
            partyType = EPartyType.PT_2COMBO3ARCHERS;

        //16.5 New
        else if ((numbersMage.Length == 3 && numbersElements.Length == 3))
            partyType = EPartyType.PT_2COMBO3MAGES;

        //17
        //2Combo3_1Combo2
        else if (numbersKnight.Length == 3 && numbersGoliath.Length == 2 )
            partyType = EPartyType.PT_2COMBO3KNIGHTS2GOLIATHS;

        //18
        else if (numbersSpearMan.Length == 3 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO3SPEARMAN2GOLIATHS;

        //19
        else if (numbersDefender.Length == 3 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO3DEFENDERS2GOLIATHS;

        //20
        else if (numbersSwordsMan.Length == 3 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO3SWORDSMAN2GOLIATHS;

        //21
        else if (numbersRogue.Length == 3 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO3ROGUES2GOLIATHS;
        //Archers and Mages
        //22 New
        else if (numbersArcher.Length == 3 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO3ARCHERS2GOLIATHS;

        else if (numbersMage.Length == 3 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO3MAGES2GOLIATHS;

        else if (numbersElements.Length == 3 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO3ELEMS2GOLIATHS;
        
        //Other
        else if (numbersKnight.Length == 4 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO4OTHER2GOLIATHS;
        else if (numbersSpearMan.Length == 4 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO4OTHER2GOLIATHS;
        else if (numbersDefender.Length == 4 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO4OTHER2GOLIATHS;
        else if (numbersSwordsMan.Length == 4 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO4OTHER2GOLIATHS;
        else if (numbersRogue.Length == 4 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO4OTHER2GOLIATHS;
        else if (numbersArcher.Length == 4 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO4OTHER2GOLIATHS;
        else if (numbersMage.Length == 4 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO4OTHER2GOLIATHS;
        else if (numbersElements.Length == 4 && numbersGoliath.Length == 2)
            partyType = EPartyType.PT_2COMBO4OTHER2GOLIATHS;

        //25
        else if (numbersGoliath.Length == 2 && numbersKnight.Length <= 2 && numbersSpearMan.Length <= 2 && numbersRogue.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersMage.Length <= 2 && numbersElements.Length <= 2)
            partyType = EPartyType.PT_1COMBO2GOLIATHS;

        //26
        else if (numbersKnight.Length == 3 && numbersGoliath.Length <= 1 && numbersSpearMan.Length <= 2 && numbersRogue.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersMage.Length <= 2 && numbersElements.Length <= 2)
            partyType = EPartyType.PT_1COMBO3KNIGHTS;

        //27
        else if (numbersGoliath.Length == 3 && numbersKnight.Length <= 2 && numbersSpearMan.Length <= 2 && numbersRogue.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersMage.Length <= 2 && numbersElements.Length <= 2)
            partyType = EPartyType.PT_1COMBO3GOLIATHS;

        //28
        else if (numbersSpearMan.Length == 3 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersDefender.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersMage.Length <= 2 && numbersElements.Length <= 2)
            partyType = EPartyType.PT_1COMBO3SPEARMAN;

        //29
        else if (numbersDefender.Length == 3 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSpearMan.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersMage.Length <= 2 && numbersElements.Length <= 2)
            partyType = EPartyType.PT_1COMBO3DEFENDERS;

        //30
        else if (numbersSwordsMan.Length == 3 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersMage.Length <= 2)
            partyType = EPartyType.PT_1COMBO3SWORDSMAN;

        //31
        else if (numbersRogue.Length == 3 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersArcher.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersMage.Length <= 2 && numbersElements.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2)
            partyType = EPartyType.PT_1COMBO3ROGUES;

        //32 New
        else if (numbersArcher.Length == 3 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersMage.Length <= 2 && numbersElements.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2)
            partyType = EPartyType.PT_1COMBO3ARCHERS;

        //33
        else if (numbersMage.Length == 3 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersElements.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2)
            partyType = EPartyType.PT_1COMBO3MAGES;

        //33.5 New
        else if (numbersElements.Length == 3 && numbersGoliath.Length <= 1 && numbersKnight.Length <= 2 && numbersRogue.Length <= 2 && numbersSwordsMan.Length <= 2 && numbersArcher.Length <= 2 && numbersMage.Length <= 2 && numbersSpearMan.Length <= 2 && numbersDefender.Length <= 2)
            partyType = EPartyType.PT_1COMBO3ELEMS;

        // Worked cases: three knights and three goliaths match the first two-triple rule, giving
        // PT_2COMBO3KNIGHTS. Three knights, two goliaths and an archer fail every earlier rule and
        // give PT_2COMBO3KNIGHTS2GOLIATHS. Four knights and two goliaths fail the four-knights
        // rule, which wants at most one goliath, and give PT_2COMBO4OTHER2GOLIATHS. Two goliaths
        // and four different singles give PT_1COMBO2GOLIATHS.
        return partyType;
    }




}
