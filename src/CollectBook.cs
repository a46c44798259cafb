/*
 * Shows a collection book of unit classes as nine tabs that share one list of eleven slots. OnOpen
 * starts on the first tab. OnUp and OnDown step current_index around 0 to 8 with wraparound and
 * call the matching tab handler. Each handler shows only its own tab object, feeds every slot a
 * unit ID with its collected flag from PlayerData's array for that class, and writes a
 * collected-over-total count into the localized label. OnClose tells the achievement page first
 * and then hides this object, and an IpanelDepthManager close request takes the same path.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectBook : MonoBehaviour, IpanelDepthManager
{
    /// <summary>
    /// Reused by every tab: each handler overwrites slots 0 to 10 in place, so the list needs at
    /// least eleven entries or the indexing throws. Its Count is also the total printed in the
    /// count label, so resizing the list changes that number for every tab.
    /// </summary>
    public List<CollectBookSlot> collectslots = new List<CollectBookSlot>();

    /// <summary>
    /// Owner page that OnClose notifies through CloseCollectBookPage before this object is
    /// deactivated.
    /// </summary>
    public AchivementPage achivementpage=null;

    #region Tab

    /// <summary>
    /// One object per class tab. Each handler activates exactly one of these nine and deactivates
    /// the other eight, recursively with their children, so all nine must be assigned or the first
    /// handler call throws.
    /// </summary>
    public GameObject tab_SwordsMan=null;
    public GameObject tab_Archer=null;
    public GameObject tab_Mage=null;
    public GameObject tab_Defender=null;
    public GameObject tab_Knight=null;
    public GameObject tab_Spearman=null;
    public GameObject tab_Goliath=null;
    public GameObject tab_Elementalist=null;
    public GameObject tab_Rogue=null;

    #endregion

    /// <summary>
    /// Position of the shown tab for OnUp and OnDown, in the switch order 0 swordsman through 8
    /// rogue. Only OnOpen, OnUp and OnDown write it. Calling a tab handler directly leaves it at
    /// its old value, so the next up or down step starts from there.
    /// </summary>
    public int current_index = 0;

    /// <summary>
    /// Count label. Every handler rewrites its text, but OnOpen hides it and this class never
    /// activates it again.
    /// </summary>
    public UILabel desc_howmany_collect=null;

    public void OnOpen()
    {
        // Reset before showing the first tab, so a reopened book starts at index 0 in step with
        // the swordsman tab, whatever tab was shown at the last close.
        this.current_index = 0;

        this.desc_howmany_collect.gameObject.SetActive(false);

        // Calling the handler, not only setting the index, is what fills the slots and the count;
        // without it the slots would still show the tab from the previous session.
        OnSwordsMan();
    }

    public void OnUp()
    {
        // Advance then wrap: from 8 the increment gives 9, which the check turns into 0, so the
        // swordsman tab follows the rogue tab.
        this.current_index++;

        if (this.current_index > 8) this.current_index = 0;

        // Cases 0 to 8 map to the tab handlers in a fixed order, and the wrap above keeps the
        // index in that range, so exactly one case runs on every call.
        switch (this.current_index)
        {
            case 0:
                this.OnSwordsMan();
                break;
            case 1:
                this.OnArcher();
                break;
            case 2:
                this.OnMage();
                break;
            case 3:
                this.OnDefender();
                break;
            case 4:
                this.OnKnight();
                break;
            case 5:
                this.OnSpearman();
                break;
            case 6:
                this.OnGoliath();
                break;
            case 7:
                this.OnElementalist();
                break;
            case 8:
                this.OnRogue();
                break;
        }
    }

    public void OnDown()
    {
        // Step back then wrap: from 0 the decrement gives -1, which becomes 8 and shows the rogue
        // tab.
        this.current_index--;

        if (this.current_index < 0) this.current_index = 8;

        // Same index-to-handler order as OnUp. Changing one switch without the other would make up
        // and down disagree about which tab sits at each index.
        switch (this.current_index)
        {
            case 0:
                this.OnSwordsMan();
                break;
            case 1:
                this.OnArcher();
                break;
            case 2:
                this.OnMage();
                break;
            case 3:
                this.OnDefender();
                break;
            case 4:
                this.OnKnight();
                break;
            case 5:
                this.OnSpearman();
                break;
            case 6:
                this.OnGoliath();
                break;
            case 7:
                this.OnElementalist();
                break;
            case 8:
                this.OnRogue();
                break;
        }
    }

    public void OnMilitia()
    {
    }

    /// <summary>
    /// Shows the swordsman tab in three steps: it activates only this tab object, fills all eleven
    /// slots from Collect_Swordsman_Class, and then refreshes the count. Every other handler
    /// follows the same steps with its own tab and array.
    /// </summary>
    public void OnSwordsMan()
    {
        // All nine tab objects are set on every call, so the result does not depend on which tab
        // was active before.
        tab_SwordsMan.SetActiveRecursively(true);
        tab_Archer.SetActiveRecursively(false);
        tab_Mage.SetActiveRecursively(false);
        tab_Defender.SetActiveRecursively(false);
        tab_Knight.SetActiveRecursively(false);
        tab_Spearman.SetActiveRecursively(false);
        tab_Goliath.SetActiveRecursively(false);
        tab_Elementalist.SetActiveRecursively(false);
        tab_Rogue.SetActiveRecursively(false);

        // Slot i reads flag i of the class array, so the array must hold at least eleven entries.
        // Slots 0 to 6 hold this class line in a fixed order. Each slot's OnSet stores the ID and
        // flag and redraws its icon at once.
        this.collectslots[0].OnSet(UnitID.swordsman, PlayerData.instance.Collect_Swordsman_Class[0]);
        this.collectslots[1].OnSet(UnitID.destroyer, PlayerData.instance.Collect_Swordsman_Class[1]);
        this.collectslots[2].OnSet(UnitID.warrior, PlayerData.instance.Collect_Swordsman_Class[2]);
        this.collectslots[3].OnSet(UnitID.demolisher, PlayerData.instance.Collect_Swordsman_Class[3]);
        this.collectslots[4].OnSet(UnitID.berserker, PlayerData.instance.Collect_Swordsman_Class[4]);
        this.collectslots[5].OnSet(UnitID.swordmaster, PlayerData.instance.Collect_Swordsman_Class[5]);
        this.collectslots[6].OnSet(UnitID.sworddancer, PlayerData.instance.Collect_Swordsman_Class[6]);

        // Slots 7 to 10 hold the paragon_ variants of the units in slots 3 to 6, in the same
        // order. Every tab handler keeps this layout, so a slot position means the same rank in
        // every class.
        this.collectslots[7].OnSet(UnitID.paragon_demolisher, PlayerData.instance.Collect_Swordsman_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_berserker, PlayerData.instance.Collect_Swordsman_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_swordmaster, PlayerData.instance.Collect_Swordsman_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_sworddancer, PlayerData.instance.Collect_Swordsman_Class[10]);

        // Counts every true flag in the whole array, not only the eleven bound to slots. Example:
        // flags true at indexes 0, 1 and 7 give a count of 3.
        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Swordsman_Class)
        {
            if (b) howmany++;
        }
        // The localized CollectBook_desc2 format receives a single argument, the collected count
        // over the slot count. With 3 collected and eleven slots, it receives 3/11.
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// Archer tab, index 1 in the switch, with the same three steps as OnSwordsMan over
    /// Collect_Archer_Class.
    /// </summary>
    public void OnArcher()
    {
        tab_SwordsMan.SetActiveRecursively(false);
        tab_Archer.SetActiveRecursively(true);
        tab_Mage.SetActiveRecursively(false);
        tab_Defender.SetActiveRecursively(false);
        tab_Knight.SetActiveRecursively(false);
        tab_Spearman.SetActiveRecursively(false);
        tab_Goliath.SetActiveRecursively(false);
        tab_Elementalist.SetActiveRecursively(false);
        tab_Rogue.SetActiveRecursively(false);

        this.collectslots[0].OnSet(UnitID.archer, PlayerData.instance.Collect_Archer_Class[0]);
        this.collectslots[1].OnSet(UnitID.drillshooter, PlayerData.instance.Collect_Archer_Class[1]);
        this.collectslots[2].OnSet(UnitID.arcshooter, PlayerData.instance.Collect_Archer_Class[2]);
        this.collectslots[3].OnSet(UnitID.augershooter, PlayerData.instance.Collect_Archer_Class[3]);
        this.collectslots[4].OnSet(UnitID.interceptor, PlayerData.instance.Collect_Archer_Class[4]);
        this.collectslots[5].OnSet(UnitID.hawkeye, PlayerData.instance.Collect_Archer_Class[5]);
        this.collectslots[6].OnSet(UnitID.stinger, PlayerData.instance.Collect_Archer_Class[6]);

        // Paragon slots again mirror slots 3 to 6, augershooter through stinger.
        this.collectslots[7].OnSet(UnitID.paragon_augershooter, PlayerData.instance.Collect_Archer_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_interceptor, PlayerData.instance.Collect_Archer_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_hawkeye, PlayerData.instance.Collect_Archer_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_stinger, PlayerData.instance.Collect_Archer_Class[10]);

        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Archer_Class)
        {
            if (b) howmany++;
        }
        // The total is the slot list size, not the array length, so it stays the same from tab to
        // tab while the collected count changes with each class.
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// Mage tab, index 2 in the switch, over Collect_Mage_Class.
    /// </summary>
    public void OnMage()
    {
        tab_SwordsMan.SetActiveRecursively(false);
        tab_Archer.SetActiveRecursively(false);
        tab_Mage.SetActiveRecursively(true);
        tab_Defender.SetActiveRecursively(false);
        tab_Knight.SetActiveRecursively(false);
        tab_Spearman.SetActiveRecursively(false);
        tab_Goliath.SetActiveRecursively(false);
        tab_Elementalist.SetActiveRecursively(false);
        tab_Rogue.SetActiveRecursively(false);

        this.collectslots[0].OnSet(UnitID.mage, PlayerData.instance.Collect_Mage_Class[0]);
        this.collectslots[1].OnSet(UnitID.firemage, PlayerData.instance.Collect_Mage_Class[1]);
        this.collectslots[2].OnSet(UnitID.blackmage, PlayerData.instance.Collect_Mage_Class[2]);
        this.collectslots[3].OnSet(UnitID.firemaster, PlayerData.instance.Collect_Mage_Class[3]);
        this.collectslots[4].OnSet(UnitID.doomcaster, PlayerData.instance.Collect_Mage_Class[4]);
        this.collectslots[5].OnSet(UnitID.deathbringer, PlayerData.instance.Collect_Mage_Class[5]);
        this.collectslots[6].OnSet(UnitID.silencer, PlayerData.instance.Collect_Mage_Class[6]);

        // Paragon slots mirror firemaster through silencer in slots 3 to 6.
        this.collectslots[7].OnSet(UnitID.paragon_firemaster, PlayerData.instance.Collect_Mage_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_doomcaster, PlayerData.instance.Collect_Mage_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_deathbringer, PlayerData.instance.Collect_Mage_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_silencer, PlayerData.instance.Collect_Mage_Class[10]);

        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Mage_Class)
        {
            if (b) howmany++;
        }
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// Defender tab, index 3 in the switch, over Collect_Defender_Class.
    /// </summary>
    public void OnDefender()
    {
        tab_SwordsMan.SetActiveRecursively(false);
        tab_Archer.SetActiveRecursively(false);
        tab_Mage.SetActiveRecursively(false);
        tab_Defender.SetActiveRecursively(true);
        tab_Knight.SetActiveRecursively(false);
        tab_Spearman.SetActiveRecursively(false);
        tab_Goliath.SetActiveRecursively(false);
        tab_Elementalist.SetActiveRecursively(false);
        tab_Rogue.SetActiveRecursively(false);

        // The literal 00 is the integer 0, so slot 0 reads the first flag, as in the other
        // handlers.
        this.collectslots[0].OnSet(UnitID.defender, PlayerData.instance.Collect_Defender_Class[00]);
        this.collectslots[1].OnSet(UnitID.protector, PlayerData.instance.Collect_Defender_Class[1]);
        this.collectslots[2].OnSet(UnitID.paladin, PlayerData.instance.Collect_Defender_Class[2]);
        this.collectslots[3].OnSet(UnitID.guardian, PlayerData.instance.Collect_Defender_Class[3]);
        this.collectslots[4].OnSet(UnitID.dreadnaught, PlayerData.instance.Collect_Defender_Class[4]);
        this.collectslots[5].OnSet(UnitID.smasher, PlayerData.instance.Collect_Defender_Class[5]);
        this.collectslots[6].OnSet(UnitID.suppressor, PlayerData.instance.Collect_Defender_Class[6]);

        this.collectslots[7].OnSet(UnitID.paragon_guardian, PlayerData.instance.Collect_Defender_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_dreadnaught, PlayerData.instance.Collect_Defender_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_smasher, PlayerData.instance.Collect_Defender_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_suppressor, PlayerData.instance.Collect_Defender_Class[10]);

        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Defender_Class)
        {
            if (b) howmany++;
        }
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// Knight tab, index 4 in the switch. It reads the PlayerData member named
    /// Collect_Kngiht_Class, so any rename there must change every reference here too.
    /// </summary>
    public void OnKnight()
    {
        tab_SwordsMan.SetActiveRecursively(false);
        tab_Archer.SetActiveRecursively(false);
        tab_Mage.SetActiveRecursively(false);
        tab_Defender.SetActiveRecursively(false);
        tab_Knight.SetActiveRecursively(true);
        tab_Spearman.SetActiveRecursively(false);
        tab_Goliath.SetActiveRecursively(false);
        tab_Elementalist.SetActiveRecursively(false);
        tab_Rogue.SetActiveRecursively(false);

        this.collectslots[0].OnSet(UnitID.knight, PlayerData.instance.Collect_Kngiht_Class[0]);
        this.collectslots[1].OnSet(UnitID.lancer, PlayerData.instance.Collect_Kngiht_Class[1]);
        this.collectslots[2].OnSet(UnitID.assaultknight, PlayerData.instance.Collect_Kngiht_Class[2]);
        this.collectslots[3].OnSet(UnitID.striker, PlayerData.instance.Collect_Kngiht_Class[3]);
        this.collectslots[4].OnSet(UnitID.steelknight, PlayerData.instance.Collect_Kngiht_Class[4]);
        this.collectslots[5].OnSet(UnitID.dragonknight, PlayerData.instance.Collect_Kngiht_Class[5]);
        this.collectslots[6].OnSet(UnitID.basher, PlayerData.instance.Collect_Kngiht_Class[6]);

        this.collectslots[7].OnSet(UnitID.paragon_striker, PlayerData.instance.Collect_Kngiht_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_steelknight, PlayerData.instance.Collect_Kngiht_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_dragonknight, PlayerData.instance.Collect_Kngiht_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_basher, PlayerData.instance.Collect_Kngiht_Class[10]);

        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Kngiht_Class)
        {
            if (b) howmany++;
        }
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// Spearman tab, index 5 in the switch, over Collect_Spearman_Class.
    /// </summary>
    public void OnSpearman()
    {
        tab_SwordsMan.SetActiveRecursively(false);
        tab_Archer.SetActiveRecursively(false);
        tab_Mage.SetActiveRecursively(false);
        tab_Defender.SetActiveRecursively(false);
        tab_Knight.SetActiveRecursively(false);
        tab_Spearman.SetActiveRecursively(true);
        tab_Goliath.SetActiveRecursively(false);
        tab_Elementalist.SetActiveRecursively(false);
        tab_Rogue.SetActiveRecursively(false);

        this.collectslots[0].OnSet(UnitID.spearman, PlayerData.instance.Collect_Spearman_Class[0]);
        this.collectslots[1].OnSet(UnitID.longspearman, PlayerData.instance.Collect_Spearman_Class[1]);
        this.collectslots[2].OnSet(UnitID.javelinthrower, PlayerData.instance.Collect_Spearman_Class[2]);
        this.collectslots[3].OnSet(UnitID.executioner, PlayerData.instance.Collect_Spearman_Class[3]);
        this.collectslots[4].OnSet(UnitID.spartan, PlayerData.instance.Collect_Spearman_Class[4]);
        this.collectslots[5].OnSet(UnitID.sweeper, PlayerData.instance.Collect_Spearman_Class[5]);
        this.collectslots[6].OnSet(UnitID.hastati, PlayerData.instance.Collect_Spearman_Class[6]);

        this.collectslots[7].OnSet(UnitID.paragon_executioner, PlayerData.instance.Collect_Spearman_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_spartan, PlayerData.instance.Collect_Spearman_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_sweeper, PlayerData.instance.Collect_Spearman_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_hastati, PlayerData.instance.Collect_Spearman_Class[10]);

        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Spearman_Class)
        {
            if (b) howmany++;
        }
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// Goliath tab, index 6 in the switch, over Collect_Goliath_Class.
    /// </summary>
    public void OnGoliath()
    {
        tab_SwordsMan.SetActiveRecursively(false);
        tab_Archer.SetActiveRecursively(false);
        tab_Mage.SetActiveRecursively(false);
        tab_Defender.SetActiveRecursively(false);
        tab_Knight.SetActiveRecursively(false);
        tab_Spearman.SetActiveRecursively(false);
        tab_Goliath.SetActiveRecursively(true);
        tab_Elementalist.SetActiveRecursively(false);
        tab_Rogue.SetActiveRecursively(false);

        this.collectslots[0].OnSet(UnitID.goliath, PlayerData.instance.Collect_Goliath_Class[0]);
        this.collectslots[1].OnSet(UnitID.cyclops, PlayerData.instance.Collect_Goliath_Class[1]);
        this.collectslots[2].OnSet(UnitID.titan, PlayerData.instance.Collect_Goliath_Class[2]);
        this.collectslots[3].OnSet(UnitID.gigantes, PlayerData.instance.Collect_Goliath_Class[3]);
        this.collectslots[4].OnSet(UnitID.colossus, PlayerData.instance.Collect_Goliath_Class[4]);
        this.collectslots[5].OnSet(UnitID.atlas, PlayerData.instance.Collect_Goliath_Class[5]);
        this.collectslots[6].OnSet(UnitID.stomper, PlayerData.instance.Collect_Goliath_Class[6]);

        this.collectslots[7].OnSet(UnitID.paragon_gigantes, PlayerData.instance.Collect_Goliath_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_colossus, PlayerData.instance.Collect_Goliath_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_atlas, PlayerData.instance.Collect_Goliath_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_stomper, PlayerData.instance.Collect_Goliath_Class[10]);

        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Goliath_Class)
        {
            if (b) howmany++;
        }
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// Elementalist tab, index 7 in the switch, over Collect_Elementalist_Class.
    /// </summary>
    public void OnElementalist()
    {
        tab_SwordsMan.SetActiveRecursively(false);
        tab_Archer.SetActiveRecursively(false);
        tab_Mage.SetActiveRecursively(false);
        tab_Defender.SetActiveRecursively(false);
        tab_Knight.SetActiveRecursively(false);
        tab_Spearman.SetActiveRecursively(false);
        tab_Goliath.SetActiveRecursively(false);
        tab_Elementalist.SetActiveRecursively(true);
        tab_Rogue.SetActiveRecursively(false);

        this.collectslots[0].OnSet(UnitID.elementalist, PlayerData.instance.Collect_Elementalist_Class[0]);
        this.collectslots[1].OnSet(UnitID.combatelementalist, PlayerData.instance.Collect_Elementalist_Class[1]);
        this.collectslots[2].OnSet(UnitID.guardianelementalist, PlayerData.instance.Collect_Elementalist_Class[2]);
        this.collectslots[3].OnSet(UnitID.windelementalist, PlayerData.instance.Collect_Elementalist_Class[3]);
        this.collectslots[4].OnSet(UnitID.fireelementalist, PlayerData.instance.Collect_Elementalist_Class[4]);
        this.collectslots[5].OnSet(UnitID.waterelementalist, PlayerData.instance.Collect_Elementalist_Class[5]);
        this.collectslots[6].OnSet(UnitID.earthelementalist, PlayerData.instance.Collect_Elementalist_Class[6]);

        this.collectslots[7].OnSet(UnitID.paragon_windelementalist, PlayerData.instance.Collect_Elementalist_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_fireelementalist, PlayerData.instance.Collect_Elementalist_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_waterelementalist, PlayerData.instance.Collect_Elementalist_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_earthelementalist, PlayerData.instance.Collect_Elementalist_Class[10]);

        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Elementalist_Class)
        {
            if (b) howmany++;
        }
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// Rogue tab, index 8. This is also the tab OnDown reaches when it wraps from 0.
    /// </summary>
    public void OnRogue()
    {
        tab_SwordsMan.SetActiveRecursively(false);
        tab_Archer.SetActiveRecursively(false);
        tab_Mage.SetActiveRecursively(false);
        tab_Defender.SetActiveRecursively(false);
        tab_Knight.SetActiveRecursively(false);
        tab_Spearman.SetActiveRecursively(false);
        tab_Goliath.SetActiveRecursively(false);
        tab_Elementalist.SetActiveRecursively(false);
        tab_Rogue.SetActiveRecursively(true);

        this.collectslots[0].OnSet(UnitID.rogue, PlayerData.instance.Collect_Rogue_Class[0]);
        this.collectslots[1].OnSet(UnitID.pirate, PlayerData.instance.Collect_Rogue_Class[1]);
        this.collectslots[2].OnSet(UnitID.shadow, PlayerData.instance.Collect_Rogue_Class[2]);
        this.collectslots[3].OnSet(UnitID.piratecaptain, PlayerData.instance.Collect_Rogue_Class[3]);
        this.collectslots[4].OnSet(UnitID.pirateswordsman, PlayerData.instance.Collect_Rogue_Class[4]);
        this.collectslots[5].OnSet(UnitID.ninja, PlayerData.instance.Collect_Rogue_Class[5]);
        this.collectslots[6].OnSet(UnitID.assassin, PlayerData.instance.Collect_Rogue_Class[6]);

        this.collectslots[7].OnSet(UnitID.paragon_piratecaptain, PlayerData.instance.Collect_Rogue_Class[7]);
        this.collectslots[8].OnSet(UnitID.paragon_pirateswordsman, PlayerData.instance.Collect_Rogue_Class[8]);
        this.collectslots[9].OnSet(UnitID.paragon_ninja, PlayerData.instance.Collect_Rogue_Class[9]);
        this.collectslots[10].OnSet(UnitID.paragon_assassin, PlayerData.instance.Collect_Rogue_Class[10]);

        int howmany = 0;
        foreach (var b in PlayerData.instance.Collect_Rogue_Class)
        {
            if (b) howmany++;
        }
        this.desc_howmany_collect.text = string.Format(Localization.instance.Get("CollectBook_desc2"), howmany.ToString() + "/" + this.collectslots.Count.ToString());
    }

    /// <summary>
    /// The achievement page is told first, then this object and its children are deactivated. Slot
    /// contents and current_index keep their values until the next OnOpen resets them.
    /// </summary>
    public void OnClose()
    {
        achivementpage.CloseCollectBookPage();
        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// IpanelDepthManager entry for close or back requests. It goes through OnClose, so the
    /// achievement page is notified the same way as on a direct close.
    /// </summary>
    public void CloseOrBack_SendMessage() 
    {
        this.OnClose();
    }

    /// <summary>
    /// Returns the GameObject this component is attached to, as the interface requires.
    /// </summary>
    public GameObject GetGameobject() { return this.gameObject; }
}
