/*
 * Attaches an AI behaviour to a battle unit. SetUnitAI, part of the BattleMain component, first
 * stores the unit's small-tile cell from its local position. It then runs one long else-if chain
 * on unitID and passes a newly built behaviour object, holding the unit and a float, to the unit's
 * controller. Most families take two branches: one tests the C_ id together with its M_ or P_
 * variant, and one tests the C_Rebel_ id. Many families share a behaviour class, and mounted
 * branches also set the unit's retreatPoint to a scene object chosen by team.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Xml.Serialization;

public partial class BattleMain : MonoBehaviour
{

    /// <summary>
    /// Records the unit's small-tile cell from its current local position, then attaches a combat
    /// behaviour chosen by unitID. The branches are tested in order and only the first match runs.
    /// A unitID that matches no branch still gets its tile indices updated, but SetBehavior is not
    /// called, so the controller keeps whatever behaviour it already had. Mounted branches also
    /// look up a retreat point by scene object name.
    /// </summary>
    public void SetUnitAI(BaseUnit tempUnit)
    {
        // The tile indices are written before any behaviour is built. Anything that reads
        // smallTileIndexX or smallTileIndexZ while SetBehavior runs therefore sees the unit's
        // present cell. Moving these two lines below the chain would let it see stale values.
        tempUnit.smallTileIndexX = this.GetSmallTileXIndex(tempUnit.transform.localPosition.x);
        // The Z index comes from localPosition.z, not y. The grid lies on the ground plane, so
        // height plays no part in which cell a unit occupies.
        tempUnit.smallTileIndexZ = this.GetSmallTileZIndex(tempUnit.transform.localPosition.z);

        // The C_ and M_ variants share one branch and one behaviour. Each C_Rebel_ variant repeats
        // the same call in its own branch. When changing a unit family's behaviour, update both
        // branches, or the rebel version will diverge.
        if (tempUnit.unitID == EUnitID.C_SWORDSMAN || tempUnit.unitID == EUnitID.M_SWORDSMAN)
        {
            // If tempUnit.controller is null, the first matching branch throws
            // NullReferenceException, and by then the tile indices have already been written.
            // Every call builds a new behaviour object with new, so calling SetUnitAI twice on one
            // unit hands the controller two different instances rather than reusing the first.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SWORDSMAN)
        {
            // Each branch compares unitID against fixed enum values, and only the first true test
            // runs. If one value were tested in two branches, the later branch could never be
            // reached. A new id therefore needs a check that it is not already listed higher up in
            // the chain.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Bandit_SWORDSMAN)
        {
            // Bandit swordsmen get the same class and the same 8f as the plain and rebel swordsman
            // branches above. C_Bandit_SWORDSMAN is the only bandit id this chain tests.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_DESTROYER)
        {
            // Destroyer is tested only as C_ and C_Rebel_, like warrior, drill shooter, arc
            // shooter, fire mage, black mage, protector, paladin and several families below. An M_
            // or P_ destroyer id, if one were passed, would match no branch and would leave the
            // controller untouched.
            tempUnit.controller.SetBehavior(new AIBehaviorDestroyer(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DESTROYER)
        {
            // AIBehaviorDestroyer is built only in these two branches, so changing that class
            // affects destroyers and rebel destroyers and no other unit in this chain.
            tempUnit.controller.SetBehavior(new AIBehaviorDestroyer(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_WARRIOR)
        {
            // Warrior has its own behaviour class rather than the swordsman class that berserkers
            // and many heavy units reuse, so changes to AIBehaviorSwordsman do not reach warriors.
            tempUnit.controller.SetBehavior(new AIBehaviorWarrior(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_WARRIOR)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorWarrior(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_DEMOLISHER || tempUnit.unitID == EUnitID.P_DEMOLISHER)
        {
            // This pair uses P_ rather than M_. Swordsman, archer, mage, knight, defender,
            // spearman, goliath, rogue and elementalist pair their C_ id with M_, while demolisher
            // and the other families pair with P_. A new variant must go into the test of its own
            // family, or it falls through with no behaviour set.
            tempUnit.controller.SetBehavior(new AIBehaviorDemolisher(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DEMOLISHER)
        {
            // Only C_Rebel_DEMOLISHER matches here, and it builds the same class with the same 8f
            // as the combined C_/P_ test above.
            tempUnit.controller.SetBehavior(new AIBehaviorDemolisher(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_BERSERKER || tempUnit.unitID == EUnitID.P_BERSERKER)
        {
            // Berserkers have no dedicated class and reuse the swordsman behaviour. The same holds
            // for swordmaster, sworddancer, goliath, gigantes, colossus, stomper, pirate captain,
            // pirate swordsman, ninja, assassin and most bosses.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_BERSERKER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SWORDMASTER || tempUnit.unitID == EUnitID.P_SWORDMASTER)
        {
            // Swordmaster and sworddancer each take two branches that all build the swordsman
            // class with 8f. Because each family keeps its own branches, one family can be moved
            // to another class by editing only its two branches.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SWORDMASTER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SWORDDANCER || tempUnit.unitID == EUnitID.P_SWORDDANCER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SWORDDANCER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_ARCHER || tempUnit.unitID == EUnitID.M_ARCHER)
        {
            // AIBehaviorArcher is built by eleven branches: archer, auger shooter, interceptor,
            // hawkeye and stinger in both their tests, plus the tutorial archer. Drill shooter and
            // arc shooter, tested next, each have a class of their own.
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_ARCHER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_DRILLSHOOTER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorDrillShooter(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DRILLSHOOTER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorDrillShooter(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_ARCSHOOTER)
        {
            // The arc shooter class built here is also what C_Dungeon_Boss_1 receives near the end
            // of the chain, so a change to AIBehaviorArcShooter changes that boss as well.
            tempUnit.controller.SetBehavior(new AIBehaviorArcShooter(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_ARCSHOOTER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorArcShooter(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_AUGERSHOOTER || tempUnit.unitID == EUnitID.P_AUGERSHOOTER)
        {
            // Auger shooters reuse the archer behaviour. Interceptor, hawkeye and stinger branches
            // below do the same.
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_AUGERSHOOTER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_INTERCEPTOR || tempUnit.unitID == EUnitID.P_INTERCEPTOR)
        {
            // Interceptor, hawkeye and stinger repeat the archer mapping in six branches. To give
            // one of them a class of its own, change only that family's two branches.
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_INTERCEPTOR)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_HAWKEYE || tempUnit.unitID == EUnitID.P_HAWKEYE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_HAWKEYE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_STINGER || tempUnit.unitID == EUnitID.P_STINGER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_STINGER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_MAGE || tempUnit.unitID == EUnitID.M_MAGE)
        {
            // AIBehaviorMage serves the most caster ids: this pair, the rebel mage, doomcaster,
            // deathbringer and silencer in both their tests, the tutorial mage and C_Act_Boss_2.
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_MAGE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_FIREMAGE)
        {
            // The fire mage class is shared with C_Act_Boss_1 only. Fire master, two families
            // below, builds AIBehaviorFireMaster instead.
            tempUnit.controller.SetBehavior(new AIBehaviorFireMage(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_FIREMAGE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorFireMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_BLACKMAGE)
        {
            // AIBehaviorBlackMage is built only in these two branches.
            tempUnit.controller.SetBehavior(new AIBehaviorBlackMage(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_BLACKMAGE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorBlackMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_FIREMASTER || tempUnit.unitID == EUnitID.P_FIREMASTER)
        {
            // Fire master pairs with P_, unlike fire mage and black mage, which are tested only as
            // C_ and C_Rebel_.
            tempUnit.controller.SetBehavior(new AIBehaviorFireMaster(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_FIREMASTER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorFireMaster(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_DOOMCASTER || tempUnit.unitID == EUnitID.P_DOOMCASTER)
        {
            // Doomcaster, deathbringer and silencer all reuse the plain mage behaviour rather than
            // a class of their own.
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DOOMCASTER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_DEATHBRINGER || tempUnit.unitID == EUnitID.P_DEATHBRINGER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DEATHBRINGER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SILENCER || tempUnit.unitID == EUnitID.P_SILENCER)
        {
            // Silencer is the last caster family that falls back to AIBehaviorMage; the mounted
            // branches follow.
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SILENCER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_KNIGHT || tempUnit.unitID == EUnitID.M_KNIGHT)
        {
            // This and every mounted branch below set the behaviour first, then fetch the retreat
            // point. The behaviour therefore exists even if the lookup returns null or the cast
            // fails.
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));

            // Only TT_TEAM1 gets the T1 point. Every other team value, including any team added
            // later, falls through to the T2 point.
            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_KNIGHT)
        {
            // The rebel knight repeats the team test of the branch above instead of sharing it.
            // Both must use the same object names, or regular and rebel knights on one team would
            // be given different retreat points.
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }

        else if (tempUnit.unitID == EUnitID.C_LANCER)
        {
            // Lancers use their own behaviour but are still cast to Knight below. Their prefab
            // class must derive from Knight for the retreat-point assignment to work.
            tempUnit.controller.SetBehavior(new AIBehaviorLancer(tempUnit, 8f));

            // GameObject.Find searches the loaded scene for an active object with that name on
            // every call and gives null when none exists. A scene without these points therefore
            // leaves retreatPoint null here with no error.
            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_LANCEER)
        {
            // The id tested here is C_Rebel_LANCEER. It gets the same lancer class and the same
            // team-based retreat point as C_LANCER.
            tempUnit.controller.SetBehavior(new AIBehaviorLancer(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }

        else if (tempUnit.unitID == EUnitID.C_ASSAULTKNIGHT)
        {
            // Assault knight builds AIBehaviorKnight, the class shared with knight, striker and
            // basher, and its test has no M_ or P_ id.
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));

            // Example: a unit on TT_TEAM1 gets the object named KnightRetreatPoint_T1, and the
            // same unit with any other teamType gets KnightRetreatPoint_T2.
            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_ASSAULTKNIGHT)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }

        else if (tempUnit.unitID == EUnitID.C_STRIKER || tempUnit.unitID == EUnitID.P_STRIKER)
        {
            // Striker pairs with P_, so P_STRIKER units also go through the Knight cast and need a
            // class derived from Knight to avoid an InvalidCastException.
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_STRIKER)
        {
            // Rebel strikers repeat the striker steps of the branch above, including the Knight
            // cast, so a rebel striker must also be a Knight.
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }

        else if (tempUnit.unitID == EUnitID.C_STEELKNIGHT || tempUnit.unitID == EUnitID.P_STEELKNIGHT)
        {
            // A failed Knight cast below throws InvalidCastException out of SetUnitAI to its
            // caller, because nothing in this method catches it.
            tempUnit.controller.SetBehavior(new AIBehaviorSteelKnight(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_STEELKNIGHT)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSteelKnight(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }

        else if (tempUnit.unitID == EUnitID.C_DRAGONKNIGHT || tempUnit.unitID == EUnitID.P_DRAGONKNIGHT)
        {
            // Dragon knight has its own class, AIBehaviorDragonKnight, yet it takes the same two
            // shared knight retreat points rather than points of its own.
            tempUnit.controller.SetBehavior(new AIBehaviorDragonKnight(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DRAGONKNIGHT)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorDragonKnight(tempUnit, 8f));

            if (tempUnit.teamType == ETeamType.TT_TEAM1)
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T1");
            }
            else
            {
                ((Knight)tempUnit).retreatPoint = GameObject.Find("KnightRetreatPoint_T2");
            }
        }

        else if (tempUnit.unitID == EUnitID.C_BASHER || tempUnit.unitID == EUnitID.P_BASHER)
        {
            // This branch picks the retreat point by teamType in a single expression, like the
            // other mounted branches.
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));
            ((Knight)tempUnit).retreatPoint = GameObject.Find(tempUnit.teamType == ETeamType.TT_TEAM1 ? "KnightRetreatPoint_T1" : "KnightRetreatPoint_T2");
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_BASHER)
        {
            // As in the branch above, the point is chosen by teamType.
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));
            ((Knight)tempUnit).retreatPoint = GameObject.Find(tempUnit.teamType == ETeamType.TT_TEAM1 ? "KnightRetreatPoint_T1" : "KnightRetreatPoint_T2");
        }

        else if (tempUnit.unitID == EUnitID.C_DEFENDER || tempUnit.unitID == EUnitID.M_DEFENDER)
        {
            // From here on no branch assigns retreatPoint or casts to Knight; those steps belong
            // only to the mounted branches above.
            tempUnit.controller.SetBehavior(new AIBehaviorDefender(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DEFENDER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorDefender(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_PROTECTOR)
        {
            // Protector and paladin each have a class of their own, as defender does, but only
            // defender pairs its C_ id with an M_ id.
            tempUnit.controller.SetBehavior(new AIBehaviorProtector(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_PROTECTOR)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorProtector(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_PALADIN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorPaladin(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_PALADIN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorPaladin(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_DREADNAUGHT || tempUnit.unitID == EUnitID.P_DREADNAUGHT)
        {
            // The combined test uses C_DREADNAUGHT and P_DREADNAUGHT, while the rebel test uses
            // C_Rebel_DREADNOUGHT. All three ids build AIBehaviorDreadnought.
            tempUnit.controller.SetBehavior(new AIBehaviorDreadnought(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DREADNOUGHT)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorDreadnought(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_GUARDIAN || tempUnit.unitID == EUnitID.P_GUARDIAN)
        {
            // Guardian is a separate family from C_GUARDIANELEMENTALIST further down, and the two
            // build different classes.
            tempUnit.controller.SetBehavior(new AIBehaviorGuardian(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_GUARDIAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorGuardian(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SMASHER || tempUnit.unitID == EUnitID.P_SMASHER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSmasher(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SMASHER)
        {
            // Smasher pairs with P_ and builds AIBehaviorSmasher in both its tests.
            tempUnit.controller.SetBehavior(new AIBehaviorSmasher(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SUPPRESSOR || tempUnit.unitID == EUnitID.P_SUPPRESSOR)
        {
            // Both suppressor branches build the same class, AIBehaviorSupressor, with 8f.
            tempUnit.controller.SetBehavior(new AIBehaviorSupressor(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SUPPRESSOR)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSupressor(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SPEARMAN || tempUnit.unitID == EUnitID.M_SPEARMAN)
        {
            // AIBehaviorSpearman is shared by spearman, javelin thrower, executioner, spartan,
            // sweeper and the tutorial spearman. Long spearman and hastati, tested nearby, have
            // their own classes.
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SPEARMAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_LONGSPEARMAN)
        {
            // Long spearman has its own class even though the plain spearman class is shared
            // widely, and its test has no M_ or P_ id.
            tempUnit.controller.SetBehavior(new AIBehaviorLongSpearman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_LONGSPEARMAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorLongSpearman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_JAVELINTHROWER)
        {
            // Javelin throwers are matched here but get the spearman behaviour. The executioner,
            // spartan and sweeper branches that follow do the same.
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_JAVELINTHROWER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_EXECUTIONER || tempUnit.unitID == EUnitID.P_EXECUTIONER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_EXECUTIONER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SPARTAN || tempUnit.unitID == EUnitID.P_SPARTAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SPARTAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SWEEPER || tempUnit.unitID == EUnitID.P_SWEEPER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SWEEPER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_HASTATI || tempUnit.unitID == EUnitID.P_HASTATI)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorHastati(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_HASTATI)
        {
            // Hastati pairs with P_ and, unlike most spear families, builds a class of its own.
            tempUnit.controller.SetBehavior(new AIBehaviorHastati(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_GOLIATH || tempUnit.unitID == EUnitID.M_GOLIATH)
        {
            // In regular battles Goliath uses the swordsman behaviour. Only C_tutorial_GOLIATH
            // further down gets AIBehaviorGoliath.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_GOLIATH)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_CYCLOPS)
        {
            // Cyclops, titan and atlas each have a class of their own. Gigantes, colossus and
            // stomper, interleaved with them, all use the swordsman class.
            tempUnit.controller.SetBehavior(new AIBehaviorCyclops(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_CYCLOPS)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorCyclops(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_TITIAN)
        {
            // The ids tested here are C_TITIAN and C_Rebel_TITIAN, and both build AIBehaviorTitan.
            tempUnit.controller.SetBehavior(new AIBehaviorTitan(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_TITIAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorTitan(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_GIGANTES || tempUnit.unitID == EUnitID.P_GIGANTES)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_GIGANTES)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_COLOSSUS || tempUnit.unitID == EUnitID.P_COLOSSUS)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_COLOSSUS)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_ATLAS || tempUnit.unitID == EUnitID.P_ATLAS)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorAtlas(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_ATLAS)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorAtlas(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_STOMPER || tempUnit.unitID == EUnitID.P_STOMPER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_STOMPER)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_ROGUE || tempUnit.unitID == EUnitID.M_ROGUE)
        {
            // The rogue pair shares AIBehaviorRogue with C_tutorial_ROGUE, so a change to that
            // class affects regular, rebel and tutorial rogues alike.
            tempUnit.controller.SetBehavior(new AIBehaviorRogue(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_ROGUE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorRogue(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_PIRATE)
        {
            // Pirate has its own class, but pirate captain and pirate swordsman, a few branches
            // below, use the swordsman class instead.
            tempUnit.controller.SetBehavior(new AIBehaviorPirate(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_PIRATE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorPirate(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_SHADOW)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorShadow(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_SHADOW)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorShadow(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_PIRATECAPTAIN || tempUnit.unitID == EUnitID.P_PIRATECAPTAIN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_PIRATECAPTAIN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_PIRATESWORDSMAN || tempUnit.unitID == EUnitID.P_PIRATESWORDSMAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_PIRATESWORDSMAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_NINJA || tempUnit.unitID == EUnitID.P_NINJA)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_NINJA)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_ASSASSIN || tempUnit.unitID == EUnitID.P_ASSASSIN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_ASSASSIN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_DRUID)
        {
            // Druid has its own class. The branches after the rebel druid no longer come in C_ and
            // rebel pairs, starting with a lone C_Rebel_HEALER test. No C_HEALER, M_ or P_ healer
            // id is tested anywhere in this chain.
            tempUnit.controller.SetBehavior(new AIBehaviorDruid(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_DRUID)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorDruid(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Rebel_HEALER)
        {
            // This is the only branch that passes 0f as the second argument. Every other branch
            // passes 8f, except the summons, which pass 10f. Keep this value distinct if the
            // branches are ever merged into a lookup table.
            tempUnit.controller.SetBehavior(new AIBehaviorHealer(tempUnit, 0f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_SWORDSMAN)
        {
            // The tutorial units each have a single branch with no M_, P_ or Rebel counterpart.
            // Each maps to the behaviour of its base class.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_ARCHER)
        {
            // The tutorial archer builds the same class with the same 8f as C_ARCHER, so tutorial
            // and regular archers differ only by unitID here.
            tempUnit.controller.SetBehavior(new AIBehaviorArcher(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_MAGE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_KNIGHT)
        {
            // The tutorial knight gets the knight behaviour but, unlike the other mounted
            // branches, no retreat point is assigned. Any retreatPoint it has was set elsewhere,
            // or is null.
            tempUnit.controller.SetBehavior(new AIBehaviorKnight(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_DEFENDER)
        {
            // The tutorial defender builds AIBehaviorDefender with 8f, the same as C_DEFENDER,
            // M_DEFENDER and C_Rebel_DEFENDER.
            tempUnit.controller.SetBehavior(new AIBehaviorDefender(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_HEALER)
        {
            // The tutorial healer passes 8f, while C_Rebel_HEALER passes 0f. The two healers are
            // configured differently even though they share a behaviour class.
            tempUnit.controller.SetBehavior(new AIBehaviorHealer(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_SPEARMAN)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSpearman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_GOLIATH)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorGoliath(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_tutorial_ROGUE)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorRogue(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Act_Boss_1)
        {
            // Act bosses reuse existing unit behaviours: boss 1 uses the fire mage behaviour, boss
            // 2 uses the mage behaviour, and the rest use the swordsman behaviour.
            tempUnit.controller.SetBehavior(new AIBehaviorFireMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Act_Boss_2)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorMage(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Act_Boss_3)
        {
            // Act bosses 3 to 7 each have their own branch with an identical body, so one boss can
            // be moved to another class by editing only its branch.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Act_Boss_4)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Act_Boss_5)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Act_Boss_6)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Act_Boss_7)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_1)
        {
            // Dungeon boss 1 reuses the arc shooter behaviour. Boss 2 has its own class, and the
            // later dungeon bosses, including both boss 8 forms, use the swordsman behaviour.
            tempUnit.controller.SetBehavior(new AIBehaviorArcShooter(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_2)
        {
            // Only this boss and the three summons build AIBehaviorBaldeon, so a change to that
            // class affects the boss and every summon.
            tempUnit.controller.SetBehavior(new AIBehaviorBaldeon(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_3)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_4)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_5)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_6)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_7)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_8_Human)
        {
            // The human and spider forms of dungeon boss 8 are two ids with two branches, and each
            // builds its own swordsman behaviour object.
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Dungeon_Boss_8_Spider)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorSwordsman(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_ELEMENTALIST || tempUnit.unitID == EUnitID.M_ELEMENTALIST)
        {
            // Each elementalist family has its own behaviour class. C_ELEMENTALIST and
            // C_COMBATELEMENTALIST have no P_ variant matched here.
            tempUnit.controller.SetBehavior(new AIBehaviorElementalist(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_ELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorElementalist(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_COMBATELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorCombatElementalist(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_COMBATELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorCombatElementalist(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_WINDELEMENTALIST || tempUnit.unitID == EUnitID.P_WINDELEMENTALIST)
        {
            // Wind, fire, water and earth elementalists pair with P_ ids, while guardian
            // elementalist, like the base and combat elementalists, does not.
            tempUnit.controller.SetBehavior(new AIBehaviorWindElementalist(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_WINDELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorWindElementalist(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_FIREELEMENTALIST || tempUnit.unitID == EUnitID.P_FIREELEMENTALIST)
        {
            // Fire elementalist builds AIBehaviorFireElementalist, a different class from the
            // AIBehaviorFireMage and AIBehaviorFireMaster built for the fire mage and fire master
            // families.
            tempUnit.controller.SetBehavior(new AIBehaviorFireElementalist(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_FIREELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorFireElementalist(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_GUARDIANELEMENTALIST)
        {
            // Guardian elementalist builds AIBehaviorGuardianElementalist, not the
            // AIBehaviorGuardian used by C_GUARDIAN.
            tempUnit.controller.SetBehavior(new AIBehaviorGuardianElementalist(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_GUARDIANELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorGuardianElementalist(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_WATERELEMENTALIST || tempUnit.unitID == EUnitID.P_WATERELEMENTALIST)
        {
            // Water and earth elementalists, like wind and fire, each build a class named for
            // their element.
            tempUnit.controller.SetBehavior(new AIBehaviorWaterElementalist(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_WATERELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorWaterElementalist(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_EARTHELEMENTALIST || tempUnit.unitID == EUnitID.P_EARTHELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorEarthElementalist(tempUnit, 8f));
        }
        else if (tempUnit.unitID == EUnitID.C_Rebel_EARTHELEMENTALIST)
        {
            tempUnit.controller.SetBehavior(new AIBehaviorEarthElementalist(tempUnit, 8f));
        }

        else if (tempUnit.unitID == EUnitID.C_Summon_Xuelong)
        {
            // Summons reuse the behaviour class of C_Dungeon_Boss_2 but pass 10f instead of 8f.
            // They are the only branches with this value.
            tempUnit.controller.SetBehavior(new AIBehaviorBaldeon(tempUnit, 10f));
        }
        else if (tempUnit.unitID == EUnitID.C_Summon_Druk)
        {
            // Each summon branch builds its own new AIBehaviorBaldeon, so two summons never share
            // one behaviour object.
            tempUnit.controller.SetBehavior(new AIBehaviorBaldeon(tempUnit, 10f));
        }
        else if (tempUnit.unitID == EUnitID.C_Summon_Ignis)
        {
            // Ignis is the last test. The method returns nothing and gives no sign of whether any
            // branch matched, so a caller cannot tell a handled id from one that was skipped.
            tempUnit.controller.SetBehavior(new AIBehaviorBaldeon(tempUnit, 10f));
        }

    }

}
