/*
 * A single dungeon entry on the map, which holds its id, a bandit marker object and the sprite
 * root that DungeonManager shows or hides. Start caches the shared DungeonInfo panel from SubUI.
 * DungeonManager sets isbandit and then calls Rebuild, and a click opens the info panel for this
 * dungeon's id.
 */
using UnityEngine;


public class DungeonUI : MonoBehaviour
{
    public GameObject Obj;
    public DungeonInfo dungeoninfo;
    public bool isbandit;
    public GameObject bandit_Obj;
    public bool show_animation;

    public DungeonID dungeon_idx = DungeonID.Start;
    public void Start()
    {
        // If PlayerData does not exist yet at Start, dungeoninfo keeps whatever was assigned in
        // the inspector, and OnClick uses that.
        if (PlayerData.instance != null)
        {
            // SubUI is looked up by name only when PlayerData has no copy yet; the result is
            // stored there and shared with other components.
            if (PlayerData.instance.SubUI == null)
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");

            dungeoninfo = Utilities.FindComponent<DungeonInfo>(PlayerData.instance.SubUI.transform, "31 - Dungeon Info");
        }
    }

    public void Rebuild()
    {
        // The bandit marker object is switched on or off to match isbandit.
        if (isbandit == true)
        {
            bandit_Obj.SetActiveRecursively(true);
        }
        else
        {
            bandit_Obj.SetActiveRecursively(false);
        }
    }


    public void OnClick()
    {
        // This condition lists the same mode flags as DungeonManager.LandDungeonClick. Any new UI
        // mode that should block map clicks has to be added to both.
        if (PlayerData.instance.stackitem_showing == false &&
            PlayerData.instance.stackunit_showing == false &&
            PlayerData.instance.partyActMode == false &&
            PlayerData.instance.partyEditorMode == false &&
            PlayerData.instance.partyDismissMode == false &&
            PlayerData.instance.stageinfoMode == false &&
            PlayerData.instance.itemEditMode == false &&
            PlayerData.instance.machinemode == false &&
            PlayerData.instance.unitsearchmode == false &&
            PlayerData.instance.workdonemode == false &&
            PlayerData.instance.exammode == false &&
            PlayerData.instance.DayChancemode == false &&
            PlayerData.instance.itemRemoveMode == false &&
            PlayerData.instance.CareerChoicemode == false &&
            PlayerData.instance.levelupUnitmode == false &&
            PlayerData.instance.TutorialRewordmode == false &&
            PlayerData.instance.unitsearchplacemode == false &&
            PlayerData.instance.RandomSlotmode == false &&
            PlayerData.instance.FinancialTroublemode == false &&
            PlayerData.instance.Personainfomode == false &&
            PlayerData.instance.Reportmode == false &&
            PlayerData.instance.PartyNameChange == false &&
            PlayerData.instance.Storemode == false &&
            PlayerData.instance.Achivementmode == false &&
            PlayerData.instance.GuardianManagermode == false &&
            PlayerData.instance.LeagueInfomode == false &&
            PlayerData.instance.Cutain_Close == false &&
            PlayerData.instance.LeagueDefineInfomode == false &&
            PlayerData.instance.LeagueTierUpConfirmmode == false &&
            PlayerData.instance.ServerGiftmode == false &&
            PlayerData.instance.DailyRewardmode == false &&
            PlayerData.instance.Setupmode == false &&
            PlayerData.instance.InvasionListmode == false &&
            PlayerData.instance.PVPListmode == false)
        {

            // The panel is activated and opened first, and only then given the stage id.
            dungeoninfo.gameObject.SetActiveRecursively(true);
            dungeoninfo.OnOpen();
            dungeoninfo.Set_Stage(dungeon_idx);
        }
    }
}
