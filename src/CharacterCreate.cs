/*
 * Drives an in-game menu that builds one new unit from checkbox choices and adds it to the
 * player's roster. The nine base-class checkboxes set checkedBaseClass and the three tier
 * checkboxes pick a tier. Update then relabels and shows one, two or four class checkboxes to
 * match, and checking a class box stores the matching EUnitID in unitToCreate. Create_Btn builds a
 * template CharactorUI in _selectChar, updates achievement counters, and calls
 * Check_LeftReadySlot. That method uses Can_UseReadySlot to pick a party, then Store_ReadySlot or
 * Store_HaveSlot copies the template into PlayerData, moves matching inventory items and saves
 * locally or over the network.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// State flows one way: the checkbox handlers write checkedBaseClass and unitToCreate, Update reads
/// them to redraw the class slots, and Create_Btn reads unitToCreate to build the unit, while
/// everything that persists lives in PlayerData.
/// </summary>
public class CharacterCreate : MonoBehaviour
{
    /// <summary>
    /// True while the menu sits at showPos; ShowCreateMenu flips it, and Update does nothing while
    /// it is false.
    /// </summary>
    public bool bShow = false;
    /// <summary>
    /// The two anchors ShowCreateMenu moves this object between; both must be assigned in the scene
    /// before the first toggle.
    /// </summary>
    public Transform showPos;
    public Transform hidePos;

    /// <summary>
    /// One checkbox per base class; when one is checked, its handler unchecks the other eight
    /// through UncheckAllClassBut, so at most one stays checked.
    /// </summary>
    public UICheckbox archer_Chk;
    public UICheckbox defender_Chk;
    public UICheckbox elementalist_Chk;
    public UICheckbox goliath_Chk;
    public UICheckbox knight_Chk;
    public UICheckbox mage_Chk;
    public UICheckbox rogue_Chk;
    public UICheckbox spearman_Chk;
    public UICheckbox swordsman_Chk;

    /// <summary>
    /// Kept mutually exclusive by UncheckAllTierBut; Update and the class handlers test them in the
    /// order one, two, three, so if several were checked the first one wins.
    /// </summary>
    public UICheckbox tierOne_Chk;
    public UICheckbox tierTwo_Chk;
    public UICheckbox tierThree_Chk;

    /// <summary>
    /// The four class slots, relabelled by Update for each tier and base class; each class handler
    /// unchecks the other three so only one slot holds the choice.
    /// </summary>
    public UICheckbox classOne_Chk;
    public UICheckbox classTwo_Chk;
    public UICheckbox classThree_Chk;
    public UICheckbox classFour_Chk;

    /// <summary>
    /// Labels beside the class checkboxes; Update writes class names into them and shows or hides
    /// each one together with its checkbox.
    /// </summary>
    public UILabel classOne_Lbl;
    public UILabel classTwo_Lbl;
    public UILabel classThree_Lbl;
    public UILabel classFour_Lbl;

    /// <summary>
    /// Lowercase key of the selected base class, compared by exact string match in Update and the
    /// class handlers; its initial value agrees with the swordsman box that Start checks.
    /// </summary>
    string checkedBaseClass = "swordsman";
    /// <summary>
    /// Unit picked by the last class checkbox checked; tier and base-class handlers do not reset
    /// it, and Create_Btn treats the enum's default value as nothing chosen.
    /// </summary>
    EUnitID unitToCreate;
    
    /// <summary>
    /// Set by Can_UseReadySlot; Check_LeftReadySlot reads partyidx to choose a slot range and
    /// Store_ReadySlot passes both to the result page. -1 and an empty name mean no party was
    /// found.
    /// </summary>
    int partyidx = -1;
    string addpartyname = string.Empty;

    /// <summary>
    /// Template unit built by Create_Btn; Check_Achivement and both Store methods read from it, so
    /// it must be set before any of them runs.
    /// </summary>
    private CharactorUI _selectChar;
    /// <summary>
    /// Result popup that Store_ReadySlot activates and fills; Store_HaveSlot does not touch it.
    /// </summary>
    public AddUnitResult resultpage;

    /// <summary>
    /// Starts with a valid pair, swordsman at tier one, so the first shown frame of Update displays
    /// one class slot.
    /// </summary>
    void Start()
    {
        // Whether setting isChecked here also runs Swordsman_Chk makes no difference to
        // checkedBaseClass, which already starts as "swordsman".
        swordsman_Chk.isChecked = true;
        tierOne_Chk.isChecked = true;
    }

    void Awake()
    {

    }

    /// <summary>
    /// Acts as both the open and the close action by flipping bShow; Create_Btn calls it on every
    /// exit, so it hides the menu when it was open.
    /// </summary>
    public void ShowCreateMenu()
    {

        UnityEngine.Debug.Log("[CharacterCreate] ShowCheatMenu()");

        if (bShow == false)
        {
            // The menu is shown and hidden by moving this transform, not by deactivating it, so
            // Update keeps running and has to check bShow itself.
            this.transform.position = showPos.position;
            bShow = true;
        }
        else
        {
            this.transform.position = hidePos.position;
            bShow = false;
        }
    }

    /// <summary>
    /// This helper and the seven after it switch one class slot's checkbox and label on or off
    /// together with SetActiveRecursively, so a slot always appears or disappears as a pair.
    /// </summary>
    void HideClassOne()
    {
        classOne_Chk.gameObject.SetActiveRecursively(false);
        classOne_Lbl.gameObject.SetActiveRecursively(false);
    }

    void HideClassTwo()
    {
        classTwo_Chk.gameObject.SetActiveRecursively(false);
        classTwo_Lbl.gameObject.SetActiveRecursively(false);
    }

    void HideClassThree()
    {
        classThree_Chk.gameObject.SetActiveRecursively(false);
        classThree_Lbl.gameObject.SetActiveRecursively(false);
    }

    void HideClassFour()
    {
        classFour_Chk.gameObject.SetActiveRecursively(false);
        classFour_Lbl.gameObject.SetActiveRecursively(false);
    }

    void ShowClassOne()
    {
        classOne_Chk.gameObject.SetActiveRecursively(true);
        classOne_Lbl.gameObject.SetActiveRecursively(true);
    }

    void ShowClassTwo()
    {
        classTwo_Chk.gameObject.SetActiveRecursively(true);
        classTwo_Lbl.gameObject.SetActiveRecursively(true);
    }

    void ShowClassThree()
    {
        classThree_Chk.gameObject.SetActiveRecursively(true);
        classThree_Lbl.gameObject.SetActiveRecursively(true);
    }

    void ShowClassFour()
    {
        classFour_Chk.gameObject.SetActiveRecursively(true);
        classFour_Lbl.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Unchecks every base-class checkbox except the named one and records that name in
    /// checkedBaseClass. Names match exactly in lowercase. A name matching none of the nine
    /// unchecks all nine and leaves checkedBaseClass unchanged. Example: "mage" unchecks eight
    /// boxes, and its own branch sets checkedBaseClass to "mage".
    /// </summary>
    void UncheckAllClassBut(string className)
    {
        if (className != "archer")
        {
            archer_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }

        if (className != "defender")
        {
            defender_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }

        if (className != "elementalist")
        {
            elementalist_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }

        if (className != "goliath")
        {
            goliath_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }

        if (className != "knight")
        {
            knight_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }

        if (className != "mage")
        {
            mage_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }

        if (className != "rogue")
        {
            rogue_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }

        if (className != "spearman")
        {
            spearman_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }


        if (className != "swordsman")
        {
            swordsman_Chk.isChecked = false;
        }
        else
        {
            checkedBaseClass = className;
        }
    }

    /// <summary>
    /// Same pattern for tiers, keyed "tierone", "tiertwo" and "tierthree"; the chosen tier is not
    /// stored anywhere and is read back from the checkboxes themselves.
    /// </summary>
    void UncheckAllTierBut(string tierName)
    {
        if (tierName != "tierone")
        {
            tierOne_Chk.isChecked = false;
        }


        if (tierName != "tiertwo")
        {
            tierTwo_Chk.isChecked = false;
        }


        if (tierName != "tierthree")
        {
            tierThree_Chk.isChecked = false;
        }
    }

    /// <summary>
    /// Rebuilds the class slots every frame from the checked tier and checkedBaseClass: tier one
    /// shows one slot, tier two shows two and tier three shows four. Label order matches the
    /// EUnitID each class handler picks; for example, archer at tier two reads DrillShooter in slot
    /// one, and ClassOne_Chk stores C_DRILLSHOOTER. With no tier checked, the slots keep whatever
    /// state they last had.
    /// </summary>
    void Update()
    {

        // The slots catch up on the first frame after ShowCreateMenu shows the menu.
        if (bShow == false) return;

        // At tier one the single slot repeats the base class name, which ClassOne_Chk maps to the
        // base unit, such as C_SWORDSMAN.
        if (tierOne_Chk.isChecked)
        {
            if (checkedBaseClass == "archer")
            {
                classOne_Lbl.text = "Archer";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();

            }
            else if (checkedBaseClass == "defender")
            {
                classOne_Lbl.text = "Defender";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "elementalist")
            {
                classOne_Lbl.text = "Elementalist";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "goliath")
            {
                classOne_Lbl.text = "Goliath";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "knight")
            {
                classOne_Lbl.text = "Knight";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "mage")
            {
                classOne_Lbl.text = "Mage";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "rogue")
            {
                classOne_Lbl.text = "Rogue";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "spearman")
            {
                classOne_Lbl.text = "Spearman";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "swordsman")
            {
                classOne_Lbl.text = "Swordsman";
                ShowClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else
            {
                // An unrecognised checkedBaseClass hides all four slots, so no class can be picked
                // for it.
                HideClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
        }
        else if (tierTwo_Chk.isChecked)
        {
            // At tier two each base class has two upgrade names in slots one and two; ClassOne_Chk
            // and ClassTwo_Chk map them to unit IDs in that same order.
            if (checkedBaseClass == "archer")
            {
                classOne_Lbl.text = "DrillShooter";
                classTwo_Lbl.text = "ArcShooter";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();

            }
            else if (checkedBaseClass == "swordsman")
            {
                classOne_Lbl.text = "Destroyer";
                classTwo_Lbl.text = "Warrior";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "mage")
            {
                classOne_Lbl.text = "FireMage";
                classTwo_Lbl.text = "BlackMage";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "knight")
            {
                classOne_Lbl.text = "Lancer";
                classTwo_Lbl.text = "AssaultKnight";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "defender")
            {
                classOne_Lbl.text = "Protector";
                classTwo_Lbl.text = "Paladin";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "elementalist")
            {
                classOne_Lbl.text = "Combat";
                classTwo_Lbl.text = "Guardian";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "spearman")
            {
                classOne_Lbl.text = "LongSpearman";
                classTwo_Lbl.text = "JavelinThrower";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "goliath")
            {
                classOne_Lbl.text = "Cyclops";
                classTwo_Lbl.text = "Titan";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else if (checkedBaseClass == "rogue")
            {
                classOne_Lbl.text = "Pirate";
                classTwo_Lbl.text = "Shadow";
                ShowClassOne();
                ShowClassTwo();
                HideClassThree();
                HideClassFour();
            }
            else
            {
                HideClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }

        }
        else if (tierThree_Chk.isChecked)
        {
            // At tier three each base class has four names, matching slot by slot the IDs chosen
            // by the four class handlers.
            if (checkedBaseClass == "archer")
            {
                classOne_Lbl.text = "AugerShooter";
                classTwo_Lbl.text = "Interceptor";
                classThree_Lbl.text = "HawkEye";
                classFour_Lbl.text = "Stinger";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else if (checkedBaseClass == "swordsman")
            {
                classOne_Lbl.text = "Demolisher";
                classTwo_Lbl.text = "Berserker";
                classThree_Lbl.text = "SwordMaster";
                classFour_Lbl.text = "SwordDancer";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else if (checkedBaseClass == "mage")
            {
                classOne_Lbl.text = "FireMaster";
                classTwo_Lbl.text = "DoomCaster";
                classThree_Lbl.text = "DeathBringer";
                classFour_Lbl.text = "Silencer";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else if (checkedBaseClass == "knight")
            {
                classOne_Lbl.text = "Striker";
                classTwo_Lbl.text = "SteelKnight";
                classThree_Lbl.text = "DragonKnight";
                classFour_Lbl.text = "Basher";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else if (checkedBaseClass == "defender")
            {
                classOne_Lbl.text = "Dreadnought";
                classTwo_Lbl.text = "Guardian";
                classThree_Lbl.text = "Smasher";
                classFour_Lbl.text = "Suppressor";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else if (checkedBaseClass == "elementalist")
            {
                classOne_Lbl.text = "Wind";
                classTwo_Lbl.text = "Fire";
                classThree_Lbl.text = "Water";
                classFour_Lbl.text = "Earth";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else if (checkedBaseClass == "spearman")
            {
                classOne_Lbl.text = "Executioner";
                classTwo_Lbl.text = "Spartan";
                classThree_Lbl.text = "Sweeper";
                classFour_Lbl.text = "Hastati";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else if (checkedBaseClass == "goliath")
            {
                classOne_Lbl.text = "Gigantes";
                classTwo_Lbl.text = "Colossus";
                classThree_Lbl.text = "Atlas";
                classFour_Lbl.text = "Stomper";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else if (checkedBaseClass == "rogue")
            {
                classOne_Lbl.text = "PirateCaptain";
                classTwo_Lbl.text = "PirateSwordsman";
                classThree_Lbl.text = "Ninja";
                classFour_Lbl.text = "Assassin";
                ShowClassOne();
                ShowClassTwo();
                ShowClassThree();
                ShowClassFour();
            }
            else
            {
                HideClassOne();
                HideClassTwo();
                HideClassThree();
                HideClassFour();
            }
        }
    }

    /// <summary>
    /// Class-checkbox handlers ignore the false state, so an uncheck, including one caused by
    /// UncheckAllClassBut, changes nothing; a check makes this base class the only one checked.
    /// </summary>
    void Archer_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Archer_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("archer");

    }

    void Defender_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Defender_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("defender");
    }
    void Elementalist_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Elementalist_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("elementalist");
    }
    void Goliath_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Goliath_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("goliath");
    }

    void Knight_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Knight_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("knight");
    }

    void Mage_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Mage_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("mage");
    }

    void Rogue_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Rogue_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("rogue");
    }

    void Spearman_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Spearman_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("spearman");
    }

    void Swordsman_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] Swordsman_Chk: " + bState);

        if (bState == false) return;

        UncheckAllClassBut("swordsman");
    }

    /// <summary>
    /// A new tier unchecks the other tiers and all four class boxes, because the slots are about to
    /// be relabelled and a box checked under the old tier would name a different unit; unitToCreate
    /// itself is left as it was.
    /// </summary>
    void TierOne_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] TierOne_Chk: " + bState);

        if (bState == false) return;

        UncheckAllTierBut("tierone");

        classOne_Chk.isChecked = false;
        classTwo_Chk.isChecked = false;
        classThree_Chk.isChecked = false;
        classFour_Chk.isChecked = false;
    }

    void TierTwo_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] TierTwo_Chk: " + bState);

        if (bState == false) return;

        UncheckAllTierBut("tiertwo");

        classOne_Chk.isChecked = false;
        classTwo_Chk.isChecked = false;
        classThree_Chk.isChecked = false;
        classFour_Chk.isChecked = false;
    }


    void TierThree_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] TierThree_Chk: " + bState);

        if (bState == false) return;

        UncheckAllTierBut("tierthree");

        classOne_Chk.isChecked = false;
        classTwo_Chk.isChecked = false;
        classThree_Chk.isChecked = false;
        classFour_Chk.isChecked = false;
    }

    /// <summary>
    /// Maps slot one to a unit ID from the checked tier and base class, then unchecks the other
    /// three slots. If no tier is checked or the base class is unknown, unitToCreate keeps its
    /// previous value. Example: tier three with "knight" stores C_STRIKER.
    /// </summary>
    void ClassOne_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] ClassOne_Chk: " + bState);

        if (bState == false) return;

        if (tierOne_Chk.isChecked)
        {
            if (checkedBaseClass == "archer")
            {
                unitToCreate = EUnitID.C_ARCHER;
            }
            else if (checkedBaseClass == "defender")
            {
                unitToCreate = EUnitID.C_DEFENDER;
            }
            else if (checkedBaseClass == "elementalist")
            {
                unitToCreate = EUnitID.C_ELEMENTALIST;
            }
            else if (checkedBaseClass == "goliath")
            {
                unitToCreate = EUnitID.C_GOLIATH;
            }
            else if (checkedBaseClass == "knight")
            {
                unitToCreate = EUnitID.C_KNIGHT;
            }
            else if (checkedBaseClass == "mage")
            {
                unitToCreate = EUnitID.C_MAGE;
            }
            else if (checkedBaseClass == "rogue")
            {
                unitToCreate = EUnitID.C_ROGUE;
            }
            else if (checkedBaseClass == "spearman")
            {
                unitToCreate = EUnitID.C_SPEARMAN;
            }
            else if (checkedBaseClass == "swordsman")
            {
                unitToCreate = EUnitID.C_SWORDSMAN;
            }
        }
        else if (tierTwo_Chk.isChecked)
        {
            // Slot one at tier two is each class's first upgrade; for example, "defender" stores
            // C_PROTECTOR, matching the Protector label.
            if (checkedBaseClass == "archer")
            {
                unitToCreate = EUnitID.C_DRILLSHOOTER;
            }
            else if (checkedBaseClass == "defender")
            {
                unitToCreate = EUnitID.C_PROTECTOR;
            }
            else if (checkedBaseClass == "elementalist")
            {
                unitToCreate = EUnitID.C_COMBATELEMENTALIST;
            }
            else if (checkedBaseClass == "goliath")
            {
                unitToCreate = EUnitID.C_CYCLOPS;
            }
            else if (checkedBaseClass == "knight")
            {
                unitToCreate = EUnitID.C_LANCER;
            }
            else if (checkedBaseClass == "mage")
            {
                unitToCreate = EUnitID.C_FIREMAGE;
            }
            else if (checkedBaseClass == "rogue")
            {
                unitToCreate = EUnitID.C_PIRATE;
            }
            else if (checkedBaseClass == "spearman")
            {
                unitToCreate = EUnitID.C_LONGSPEARMAN;
            }
            else if (checkedBaseClass == "swordsman")
            {
                unitToCreate = EUnitID.C_DESTROYER;
            }
        }
        else if (tierThree_Chk.isChecked)
        {
            // Slot one at tier three; for example, "elementalist" stores C_WINDELEMENTALIST,
            // matching the Wind label Update shows.
            if (checkedBaseClass == "archer")
            {
                unitToCreate = EUnitID.C_AUGERSHOOTER;
            }
            else if (checkedBaseClass == "defender")
            {
                unitToCreate = EUnitID.C_DREADNAUGHT;
            }
            else if (checkedBaseClass == "elementalist")
            {
                unitToCreate = EUnitID.C_WINDELEMENTALIST;
            }
            else if (checkedBaseClass == "goliath")
            {
                unitToCreate = EUnitID.C_GIGANTES;
            }
            else if (checkedBaseClass == "knight")
            {
                unitToCreate = EUnitID.C_STRIKER;
            }
            else if (checkedBaseClass == "mage")
            {
                unitToCreate = EUnitID.C_FIREMASTER;
            }
            else if (checkedBaseClass == "rogue")
            {
                unitToCreate = EUnitID.C_PIRATECAPTAIN;
            }
            else if (checkedBaseClass == "spearman")
            {
                unitToCreate = EUnitID.C_EXECUTIONER;
            }
            else if (checkedBaseClass == "swordsman")
            {
                unitToCreate = EUnitID.C_DEMOLISHER;
            }
        }
        
        // Unchecking the other slots keeps the class boxes mutually exclusive; their handlers
        // return early on false, so they do not overwrite unitToCreate.
        classTwo_Chk.isChecked = false;
        classThree_Chk.isChecked = false;
        classFour_Chk.isChecked = false;
    }

    /// <summary>
    /// Slot two exists only at tiers two and three; with tier one checked nothing is assigned,
    /// though the other slots are still unchecked. Example: tier two with "goliath" stores
    /// C_TITIAN.
    /// </summary>
    void ClassTwo_Chk(bool bState)
    {
        UnityEngine.Debug.Log("[CharacterCreate] ClassTwo_Chk: " + bState);

        if (bState == false) return;

        if (tierTwo_Chk.isChecked)
        {
            if (checkedBaseClass == "archer")
            {
                unitToCreate = EUnitID.C_ARCSHOOTER;
            }
            else if (checkedBaseClass == "defender")
            {
                unitToCreate = EUnitID.C_PALADIN;
            }
            else if (checkedBaseClass == "elementalist")
            {
                unitToCreate = EUnitID.C_GUARDIANELEMENTALIST;
            }
            else if (checkedBaseClass == "goliath")
            {
                unitToCreate = EUnitID.C_TITIAN;
            }
            else if (checkedBaseClass == "knight")
            {
                unitToCreate = EUnitID.C_ASSAULTKNIGHT;
            }
            else if (checkedBaseClass == "mage")
            {
                unitToCreate = EUnitID.C_BLACKMAGE;
            }
            else if (checkedBaseClass == "rogue")
            {
                unitToCreate = EUnitID.C_SHADOW;
            }
            else if (checkedBaseClass == "spearman")
            {
                unitToCreate = EUnitID.C_JAVELINTHROWER;
            }
            else if (checkedBaseClass == "swordsman")
            {
                unitToCreate = EUnitID.C_WARRIOR;
            }
        }
        else if (tierThree_Chk.isChecked)
        {
            if (checkedBaseClass == "archer")
            {
                unitToCreate = EUnitID.C_INTERCEPTOR;
            }
            else if (checkedBaseClass == "defender")
            {
                unitToCreate = EUnitID.C_GUARDIAN;
            }
            else if (checkedBaseClass == "elementalist")
            {
                unitToCreate = EUnitID.C_FIREELEMENTALIST;
            }
            else if (checkedBaseClass == "goliath")
            {
                unitToCreate = EUnitID.C_COLOSSUS;
            }
            else if (checkedBaseClass == "knight")
            {
                unitToCreate = EUnitID.C_STEELKNIGHT;
            }
            else if (checkedBaseClass == "mage")
            {
                unitToCreate = EUnitID.C_DOOMCASTER;
            }
            else if (checkedBaseClass == "rogue")
            {
                unitToCreate = EUnitID.C_PIRATESWORDSMAN;
            }
            else if (checkedBaseClass == "spearman")
            {
                unitToCreate = EUnitID.C_SPARTAN;
            }
            else if (checkedBaseClass == "swordsman")
            {
                unitToCreate = EUnitID.C_BERSERKER;
            }
        }

        classOne_Chk.isChecked = false;
        classThree_Chk.isChecked = false;
        classFour_Chk.isChecked = false;
    }

    /// <summary>
    /// Slot three is defined only at tier three, where, for example, "rogue" stores C_NINJA; under
    /// any other tier unitToCreate does not change.
    /// </summary>
    void ClassThree_Chk(bool bState)
    {
        UnityEngine.Debug.Log("[CharacterCreate] ClassThree_Chk: " + bState);

        if (bState == false) return;

        if (tierThree_Chk.isChecked)
        {
            if (checkedBaseClass == "archer")
            {
                unitToCreate = EUnitID.C_HAWKEYE;
            }
            else if (checkedBaseClass == "defender")
            {
                unitToCreate = EUnitID.C_SMASHER;
            }
            else if (checkedBaseClass == "elementalist")
            {
                unitToCreate = EUnitID.C_WATERELEMENTALIST;
            }
            else if (checkedBaseClass == "goliath")
            {
                unitToCreate = EUnitID.C_ATLAS;
            }
            else if (checkedBaseClass == "knight")
            {
                unitToCreate = EUnitID.C_DRAGONKNIGHT;
            }
            else if (checkedBaseClass == "mage")
            {
                unitToCreate = EUnitID.C_DEATHBRINGER;
            }
            else if (checkedBaseClass == "rogue")
            {
                unitToCreate = EUnitID.C_NINJA;
            }
            else if (checkedBaseClass == "spearman")
            {
                unitToCreate = EUnitID.C_SWEEPER;
            }
            else if (checkedBaseClass == "swordsman")
            {
                unitToCreate = EUnitID.C_SWORDMASTER;
            }
        }

        classOne_Chk.isChecked = false;
        classTwo_Chk.isChecked = false;
        classFour_Chk.isChecked = false;
    }

    /// <summary>
    /// Slot four, like slot three, is defined only at tier three; for example, "spearman" stores
    /// C_HASTATI.
    /// </summary>
    void ClassFour_Chk(bool bState)
    {

        UnityEngine.Debug.Log("[CharacterCreate] ClassFour_Chk: " + bState);

        if (bState == false) return;

        if (tierThree_Chk.isChecked)
        {
            if (checkedBaseClass == "archer")
            {
                unitToCreate = EUnitID.C_STINGER;
            }
            else if (checkedBaseClass == "defender")
            {
                unitToCreate = EUnitID.C_SUPPRESSOR;
            }
            else if (checkedBaseClass == "elementalist")
            {
                unitToCreate = EUnitID.C_EARTHELEMENTALIST;
            }
            else if (checkedBaseClass == "goliath")
            {
                unitToCreate = EUnitID.C_STOMPER;
            }
            else if (checkedBaseClass == "knight")
            {
                unitToCreate = EUnitID.C_BASHER;
            }
            else if (checkedBaseClass == "mage")
            {
                unitToCreate = EUnitID.C_SILENCER;
            }
            else if (checkedBaseClass == "rogue")
            {
                unitToCreate = EUnitID.C_ASSASSIN;
            }
            else if (checkedBaseClass == "spearman")
            {
                unitToCreate = EUnitID.C_HASTATI;
            }
            else if (checkedBaseClass == "swordsman")
            {
                unitToCreate = EUnitID.C_SWORDDANCER;
            }
        }

        classOne_Chk.isChecked = false;
        classTwo_Chk.isChecked = false;
        classThree_Chk.isChecked = false;
    }

    /// <summary>
    /// Builds a template with fixed stats and a random gendered name, counts achievements, stores
    /// the unit in a ready slot or the have list, then toggles the menu. With no class chosen it
    /// only toggles the menu.
    /// </summary>
    void Create_Btn()
    {
        UnityEngine.Debug.Log("[CharacterCreate] unitToCreate: " + unitToCreate);

        // default(EUnitID) is what unitToCreate holds before any class handler assigns it, so here
        // it stands for nothing chosen.
        if (unitToCreate == default(EUnitID))
        {
            ShowCreateMenu();
            return;
        }

        // The Store methods build a new CharactorUI from this template's fields with their own
        // index and slot arguments, so the -1 values and false flag given here are not what gets
        // stored.
        _selectChar = new CharactorUI(-1, unitToCreate, Rarity.Common, 1, 0, false, -1);

        // Every created unit gets the same base stats of 10 and the same four trait values, which
        // the Store methods pass on through Set_Stat.
        _selectChar.VITAL = 10;
        _selectChar.ATK = 10;
        _selectChar.DEF = 10;
        _selectChar.diligence = Diligence.Workholick;
        _selectChar.intelligence = Intelligence.Genius;
        _selectChar.physical = Physical.Athletic;
        _selectChar.courages = Courage.Heroic;

        // Random.Range with int bounds excludes the upper bound, so male names draw from 1 to 175
        // and female names from 1 to 280. If GetUnitGender returns any other value, no name or
        // name index is set on the template.
        if (PlayerData.instance.unitpackDB.GetUnitGender((UnitID)_selectChar.unitID) == UnitGender.Male)
        {
            // The result of Convert_Name becomes nameidx, which Find_Name then resolves with the
            // same gender to the display Name.
            _selectChar.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 176), UnitGender.Male);
            _selectChar.Name = CharactorUI.Find_Name(_selectChar.nameidx, UnitGender.Male);
        }
        else if (PlayerData.instance.unitpackDB.GetUnitGender((UnitID)_selectChar.unitID) == UnitGender.Female)
        {
            _selectChar.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 281), UnitGender.Female);
            _selectChar.Name = CharactorUI.Find_Name(_selectChar.nameidx, UnitGender.Female);
        }

        // Order: achievements are counted first, then the unit is stored, then the menu is
        // toggled.
        Check_Achivement();

        Check_LeftReadySlot();

        ShowCreateMenu();
    }


    /// <summary>
    /// Decides whether the new unit can join a party's ready slots and, as a side effect, sets
    /// partyidx and addpartyname, which Check_LeftReadySlot and Store_ReadySlot depend on. Ready
    /// indices 0 to 24 form five parties of five, party p owning indices p*5 to p*5+4.
    /// </summary>
    public bool Can_UseReadySlot()
    {
        int LeftReadySlotIdx = -1;

        // Finds the lowest index from 0 to 24 that no ready-slot unit occupies, scanning every
        // unit index below WholeUnitIdx for each candidate.
        for (int i = 0; i < 5 * 5; i++)
        {
            bool bIsUsingIndex = false;
            CharactorUI _un = null;
            // GetCharactorUI fills _un by ref and returns true when unit j exists; only units
            // flagged isreadyslot count as occupying index i.
            for (int j = 0; j < PlayerData.instance.WholeUnitIdx; j++)
            {
                if (PlayerData.instance.GetCharactorUI(j, ref _un) == true)
                {
                    if (i == _un.idx)
                    {
                        if (_un.isreadyslot == true)
                        {
                            bIsUsingIndex = true;
                        }
                    }
                }
            }

            // The outer loop stops at the first free index, so LeftReadySlotIdx ends up as the
            // lowest one.
            if (bIsUsingIndex == false)
            {
                LeftReadySlotIdx = i;
                break;
            }
        }

        // When all 25 indices are taken, readyslotCount is used instead; a count of 25 or more
        // then fails the first test below, and the method returns false.
        if (LeftReadySlotIdx == -1)
        {
            LeftReadySlotIdx = PlayerData.instance.readyslotCount;
        }

        // Reset before the search so that a false result leaves partyidx at -1 and addpartyname
        // empty.
        partyidx = -1;
        addpartyname = string.Empty;

        // The nesting walks from party 4 down to party 0. When the test at bound b fails, either
        // because the index is at least b or because the PartyslotStat entry for the party below b
        // is nonzero, party b/5 is chosen if its PartySlotLock flag is true; otherwise the method
        // returns false. Example: free index 7 with all PartyslotStat entries zero passes the
        // tests at 25, 20, 15 and 10, fails the one at 5, and yields party 1 when PartySlotLock[1]
        // is true.
        if (LeftReadySlotIdx < 25 && PlayerData.instance.PartyslotStat[4] == 0)
        {
            if (LeftReadySlotIdx < 20 && PlayerData.instance.PartyslotStat[3] == 0)
            {
                if (LeftReadySlotIdx < 15 && PlayerData.instance.PartyslotStat[2] == 0)
                {
                    if (LeftReadySlotIdx < 10 && PlayerData.instance.PartyslotStat[1] == 0)
                    {
                        if (LeftReadySlotIdx < 5 && PlayerData.instance.PartyslotStat[0] == 0)
                        {
                            // Party 0, reached only when every test passed, is checked through
                            // PartyslotCanUse rather than PartySlotLock.
                            if (LeftReadySlotIdx >= 0)
                            {
                                if (PlayerData.instance.PartyslotCanUse[0] == true)
                                {
                                    partyidx = 0;
                                    addpartyname = PlayerData.instance.party_name[0];
                                    return true;
                                }
                            }
                        }
                        else if (PlayerData.instance.PartySlotLock[1] == true)
                        {
                            partyidx = 1;
                            addpartyname = PlayerData.instance.party_name[1];
                            return true;
                        }
                    }
                    else if (PlayerData.instance.PartySlotLock[2] == true)
                    {
                        partyidx = 2;
                        addpartyname = PlayerData.instance.party_name[2];
                        return true;
                    }
                }
                else if (PlayerData.instance.PartySlotLock[3] == true)
                {
                    partyidx = 3;
                    addpartyname = PlayerData.instance.party_name[3];
                    return true;
                }
            }
            else if (PlayerData.instance.PartySlotLock[4] == true)
            {
                partyidx = 4;
                addpartyname = PlayerData.instance.party_name[4];
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Stores the template in the first free ready slot of the party Can_UseReadySlot picked,
    /// scanning indices partyidx*5 to partyidx*5+4; when no party qualifies, the unit goes to the
    /// have list instead. Example: partyidx 2 scans indices 10 to 14.
    /// </summary>
    public void Check_LeftReadySlot()
    {
        if (Can_UseReadySlot() == true)
        {
            for (int i = partyidx * 5; i < 5 + partyidx * 5; i++)
            {
                bool slotIsFree = true;

                CharactorUI _un = null;
                // A slot counts as taken only when a ready-slot unit sits at that index; have-list
                // units are ignored even if their idx matches.
                for (int j = 0; j < PlayerData.instance.WholeUnitIdx; j++)
                {
                    if (PlayerData.instance.GetCharactorUI(j, ref _un) == true)
                    {
                        if (_un.isreadyslot == true && _un.idx == i)
                        {
                            slotIsFree = false;
                            break;
                        }
                    }
                }

                // Store_ReadySlot is called once, for the lowest free index in the range, and the
                // method returns right away.
                if (slotIsFree == true)
                {
                    Store_ReadySlot(i);
                    return;
                }
            }
        }
        else
        {
            Store_HaveSlot();
        }
    }

    /// <summary>
    /// Copies the template into a new ready-slot CharactorUI whose ready index is _index, moves
    /// matching items from the shared inventory, shows the result page, then adds the unit to
    /// PlayerData and saves. Fields are copied out of _selectChar one by one, so fields not listed
    /// here are not carried over.
    /// </summary>
    public void Store_ReadySlot(int _index)
    {
        PlayerData.instance.SalaryCheck = false;

        // U_idx becomes the unit's whole index; it is read before WholeUnitIdx is incremented near
        // the end.
        int U_idx = PlayerData.instance.WholeUnitIdx;
        EUnitID U_unitID = _selectChar.unitID;
        Rarity U_rarity = _selectChar.rarity;
        int U_lev = _selectChar.lev;
        float U_exp = _selectChar.exp;
        int U_readyidx = _index;

        // Apart from the ready index, the true argument here against false in Store_HaveSlot is
        // the difference in how the two Store methods construct the unit.
        CharactorUI U_unit = new CharactorUI(U_idx, U_unitID, U_rarity, U_lev, U_exp, true, U_readyidx);

        string U_Name = _selectChar.Name;
        U_unit.Name = U_Name;
        string U_nameidx = _selectChar.nameidx;
        U_unit.nameidx = U_nameidx;
        float U_VITAL = _selectChar.VITAL;
        float U_ATK = _selectChar.ATK;
        float U_DEF = _selectChar.DEF;
        Diligence U_diligence = _selectChar.diligence;
        Intelligence U_intelligence = _selectChar.intelligence;
        Physical U_physical = _selectChar.physical;
        Courage U_courages = _selectChar.courages;
        U_unit.Set_Stat(U_VITAL, U_ATK, U_DEF, U_diligence, U_intelligence, U_physical, U_courages);
        U_unit.addPoint = _selectChar.addPoint;
        float U_VITAL_ADD = _selectChar.VITAL_ADD;
        float U_ATK_ADD = _selectChar.ATK_ADD;
        float U_DEF_ADD = _selectChar.DEF_ADD;
        float iU_Exam_ratio_ADD = _selectChar.Exam_ratio_ADD;
        U_unit.Set_ADDStat(U_VITAL_ADD, U_ATK_ADD, U_DEF_ADD, iU_Exam_ratio_ADD);
        U_unit.Set_Skill();
        U_unit.Set_DefaultItem();

        //#Inventory#
        for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; i++)
        {
            // Moves each inventory item that Can_Check_Item accepts for this unit into
            // Stack_rewardItem, unless the unit already holds the same itemID at a higher star.
            if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], U_unit) == true)
            {
                bool hasBetterItem = false;
                for (int c = 0; c < U_unit.heroinven.item.Count; c++)
                {
                    // Only a strictly higher star on the held item blocks the move; an equal star
                    // still lets the inventory item move.
                    if (U_unit.heroinven.item[c].itemID == PlayerData.instance.Have_inventory.item[i].itemID
                        && U_unit.heroinven.item[c].star > PlayerData.instance.Have_inventory.item[i].star)
                    {
                        hasBetterItem = true;
                    }
                }

                if (hasBetterItem == false)
                {
                    // The item is added to the reward stack before it is removed from
                    // Have_inventory, so at every step it sits in one of the two lists.
                    PlayerData.instance.Stack_rewardItem.item.Add(PlayerData.instance.Have_inventory.item[i]);
                    PlayerData.instance.Have_inventory.item.RemoveAt(i);
                    PlayerData.instance.ReSortHaveInventory();
                    // Removal and ReSortHaveInventory change the list order, so i is set to -1 and
                    // the loop restarts from index 0 after the increment. Each restart follows a
                    // removal, so the list shrinks and the loop ends; items kept back by a better
                    // held item are re-checked and skipped again.
                    i = -1;

                    // Saves after every moved item, over the network or locally depending on
                    // bNetworkPlayerData.
                    if (GameMain.instance.bNetworkPlayerData == true)
                    {
                        PlayerData.instance.Save_StackRewardItem_NET();
                        PlayerData.instance.Save_HaveInventory_NET();
                    }
                    else
                    {
                        PlayerData.instance.Stack_rewardItem.Save();
                        PlayerData.instance.Have_inventory.Save();
                    }
                }
            }
        }
        U_unit.Apply_Inventory();


        //#Result PopUp#
        resultpage.gameObject.SetActiveRecursively(true);
        UnityEngine.Debug.Log("characterCreate (party idx) =" + partyidx + "addpartyname=" + addpartyname);
        // The popup receives the unit along with the party chosen by Can_UseReadySlot.
        resultpage.Set_ready(U_unit, partyidx, addpartyname);

        //#Database#
        PlayerData.instance.AddCharactorUI(U_unit.WholeIdx, U_unit);
        // WholeUnitIdx was read into U_idx before this increment, so the next unit gets the next
        // whole index; readyslotCount, which Can_UseReadySlot falls back to, grows by one.
        PlayerData.instance.WholeUnitIdx++;
        PlayerData.instance.readyslotCount++;

        //#Save#
        if (GameMain.instance.bNetworkPlayerData == true)
        {
            // Slot data is saved first; then the new unit is pushed with AddUnit_NET, or the whole
            // campaign data is saved locally.
            PlayerData.instance.Save_ReadySlot_NET();
        }
        else
        {
            PlayerData.instance.Save_ReadySlot();
        }

        if (GameMain.instance.bNetworkPlayerData == true)
        {
            PlayerData.instance.AddUnit_NET();
        }
        else
        {
            PlayerData.instance.SaveCampaignData();
        }
    }

    /// <summary>
    /// Stores the template in the have list, not a ready slot, with its ready index set to the
    /// current haveslotCount. Unlike Store_ReadySlot, it collects matching items first, moves them
    /// in one pass, saves once, and does not show the result page.
    /// </summary>
    public void Store_HaveSlot()
    {
        PlayerData.instance.SalaryCheck = false;

        int U_idx = PlayerData.instance.WholeUnitIdx;
        EUnitID U_unitID = _selectChar.unitID;
        Rarity U_rarity = _selectChar.rarity;
        int U_lev = _selectChar.lev;
        float U_exp = _selectChar.exp;
        // Taken from the current count, which is incremented only after the unit is added.
        int U_readyidx = PlayerData.instance.haveslotCount;

        CharactorUI U_unit = new CharactorUI(U_idx, U_unitID, U_rarity, U_lev, U_exp, false, U_readyidx);

        string U_Name = _selectChar.Name;
        U_unit.Name = U_Name;
        string U_nameidx = _selectChar.nameidx;
        U_unit.nameidx = U_nameidx;
        float U_VITAL = _selectChar.VITAL;
        float U_ATK = _selectChar.ATK;
        float U_DEF = _selectChar.DEF;
        Diligence U_diligence = _selectChar.diligence;
        Intelligence U_intelligence = _selectChar.intelligence;
        Physical U_physical = _selectChar.physical;
        Courage U_courages = _selectChar.courages;
        U_unit.Set_Stat(U_VITAL, U_ATK, U_DEF, U_diligence, U_intelligence, U_physical, U_courages);
        U_unit.addPoint = _selectChar.addPoint;
        float U_VITAL_ADD = _selectChar.VITAL_ADD;
        float U_ATK_ADD = _selectChar.ATK_ADD;
        float U_DEF_ADD = _selectChar.DEF_ADD;
        float iU_Exam_ratio_ADD = _selectChar.Exam_ratio_ADD;
        U_unit.Set_ADDStat(U_VITAL_ADD, U_ATK_ADD, U_DEF_ADD, iU_Exam_ratio_ADD);
        U_unit.Set_Skill();
        U_unit.Set_DefaultItem();
        U_unit.Apply_Inventory();

        //#Inventory#
        List<ItemUI> plusitemlist = new List<ItemUI>();

        // Builds plusitemlist with at most one entry per itemID: the first accepted inventory
        // entry of each itemID, or the unit's own item as the note below describes. Collecting
        // first means Have_inventory is not changed while it is being indexed.
        for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; i++)
        {
            // The dedup check compares itemID alone, so a later inventory entry with the same
            // itemID but a different star is skipped.
            bool alreadyListed = false;

            foreach (ItemUI _itemui in plusitemlist)
            {
                if (_itemui.itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                {
                    alreadyListed = true;
                    break;
                }
            }

            if (alreadyListed == false)
            {
                if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], U_unit) == true)
                {
                    if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], U_unit) == true)
                    {
                        // itemui starts as the inventory entry and may be replaced in the loop
                        // below; if several held items qualify, the last one wins.
                        ItemUI itemui = PlayerData.instance.Have_inventory.item[i];

                        // When the unit already holds the same itemID at a higher star, or at an
                        // equal star and equal durability, the unit's own item is queued instead
                        // of the inventory entry. Removing that one from Have_inventory only
                        // succeeds if the same object is in that list. If not, it is neither added
                        // to the reward stack nor removed.
                        for (int c = 0; c < U_unit.heroinven.item.Count; c++)
                        {
                            if (U_unit.heroinven.item[c].itemID ==
                                PlayerData.instance.Have_inventory.item[i].itemID)
                            {
                                if (U_unit.heroinven.item[c].star >
                                    PlayerData.instance.Have_inventory.item[i].star ||
                                    (U_unit.heroinven.item[c].star ==
                                    PlayerData.instance.Have_inventory.item[i].star &&
                                    U_unit.heroinven.item[c].durability ==
                                    PlayerData.instance.Have_inventory.item[i].durability))
                                {
                                    itemui = U_unit.heroinven.item[c];
                                }
                            }
                        }

                        UnityEngine.Debug.Log("Want to Add Stack_rewardItem - " + itemui.ToString());

                        plusitemlist.Add(itemui);
                    }
                }
            }
        }

        // Each listed item goes to Stack_rewardItem only while it is still in Have_inventory;
        // List.Remove returns false without error for an item that is absent, so a unit's own item
        // leaves both lists unchanged.
        foreach (ItemUI _itemui in plusitemlist)
        {
            UnityEngine.Debug.Log("Add Stack_rewardItem - " + _itemui.ToString());
            if (PlayerData.instance.Have_inventory.item.Contains(_itemui))
                PlayerData.instance.Stack_rewardItem.item.Add(_itemui);

            UnityEngine.Debug.Log("Remove Have_inventory - " + _itemui.ToString());
            PlayerData.instance.Have_inventory.item.Remove(_itemui);

            // Re-sorted after each removal, as in Store_ReadySlot.
            PlayerData.instance.ReSortHaveInventory();
        }

        // Both item lists are saved once, after all moves.
        if (GameMain.instance.bNetworkPlayerData == true)
        {
            PlayerData.instance.Save_StackRewardItem_NET();
            PlayerData.instance.Save_HaveInventory_NET();
        }
        else
        {
            PlayerData.instance.Stack_rewardItem.Save();
            PlayerData.instance.Have_inventory.Save();
        }

        //#Database#
        PlayerData.instance.AddCharactorUI(U_unit.WholeIdx, U_unit);
        PlayerData.instance.WholeUnitIdx++;
        // WholeUnitIdx was read into U_idx earlier; haveslotCount grows here so the next have-list
        // unit takes the following position.
        PlayerData.instance.haveslotCount++;

        //#Save#
        if (GameMain.instance.bNetworkPlayerData == true)
        {
            // As in Store_ReadySlot, slot data is saved before the unit is added over the network
            // or the campaign data is saved locally.
            PlayerData.instance.Save_HaveSlot_NET();
        }
        else
        {
            PlayerData.instance.Save_HaveSlot();
        }

        if (GameMain.instance.bNetworkPlayerData == true)
        {
            PlayerData.instance.AddUnit_NET();
        }
        else
        {
            PlayerData.instance.SaveCampaignData();
        }
    }


    /// <summary>
    /// Raises achievement counters for creating a unit, by rarity and by level. Each one is saved
    /// locally or over the network and then rechecked through AchivementMan. Last, it marks the
    /// base class in the Diversity achievement. Counters are fixed indices into Achivement_value,
    /// each paired with the AchivementID used beside it.
    /// </summary>
    private void Check_Achivement()
    {
        // Every creation adds one to this counter, whatever the unit.
        PlayerData.instance.Achivement_value[13] += 1; // Warlord
        if (GameMain.instance.bNetworkPlayerData == false)
        {
            PlayerData.instance.Save_One_Achivement(AchivementID.Warlord);
        }
        else
        {
            PlayerData.instance.Save_Achvmnt_Warlord_NET();
        }
        // Each counter is saved before Check_One_Achivement runs; every achievement in this method
        // follows that order.
        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.Warlord);

        // Rarity decides which of the two rarity counters, if either, goes up; any other rarity
        // raises neither.
        if (_selectChar.rarity == Rarity.Hero)
        {
            PlayerData.instance.Achivement_value[15] += 1; // EliteKnightage
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.EliteKnightage);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_EliteKnightage_NET();
            }
            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.EliteKnightage);
        }
        else if (_selectChar.rarity == Rarity.Legendary)
        {
            PlayerData.instance.Achivement_value[16] += 1; // UniqueKnightage
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.UniqueKnightage);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_UniqueKnightage_NET();
            }
            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.UniqueKnightage);
        }

        // This counter grows by the unit's level rather than by one.
        PlayerData.instance.Achivement_value[17] += _selectChar.lev; // ExpertKnitage
        if (GameMain.instance.bNetworkPlayerData == false)
        {
            PlayerData.instance.Save_One_Achivement(AchivementID.ExpertKnitage);
        }
        else
        {
            PlayerData.instance.Save_Achvmnt_ExpertKnitage_NET();
        }
        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.ExpertKnitage);

        // Diversity has one entry per base class, 0 to 8, in the order swordsman, archer, mage,
        // defender, knight, elementalist, spearman, goliath, rogue; only the nine base unit IDs
        // mark an entry, so a tier-two or tier-three unit marks none.
        if (_selectChar.unitID == EUnitID.C_SWORDSMAN)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 0);
        }
        else if (_selectChar.unitID == EUnitID.C_ARCHER)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 1);
        }
        else if (_selectChar.unitID == EUnitID.C_MAGE)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 2);
        }
        else if (_selectChar.unitID == EUnitID.C_DEFENDER)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 3);
        }
        else if (_selectChar.unitID == EUnitID.C_KNIGHT)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 4);
        }
        else if (_selectChar.unitID == EUnitID.C_ELEMENTALIST)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 5);
        }
        else if (_selectChar.unitID == EUnitID.C_SPEARMAN)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 6);
        }
        else if (_selectChar.unitID == EUnitID.C_GOLIATH)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 7);
        }
        else if (_selectChar.unitID == EUnitID.C_ROGUE)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 8);
        }

        // When Check_LeftLast_One_Achivement returns true, entry 9 is set ready and its reward
        // window is shown, then Diversity is saved; Diversity is saved only in this branch.
        if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.Diversity) == true)
        {
            PlayerData.instance.SetAchivement_ReadyReward(AchivementID.Diversity, 9);
            PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.Diversity, 9);
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.Diversity);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_Diversity_NET();
            }
        }
    }
}
