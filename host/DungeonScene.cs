// The "Main" scene's pages of dungeons and bandits, invasions and restores, buildings (jobs 15-17).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] DungeonTable()
	{
		List<string> lines = new List<string>();
		// The seven dungeons on the map, DungeonManager's children "Dungeon1".. (DungeonManager.LandDungeonClick's names), in a row
		// inside the lobby camera's bounds (Main_MainCamea: x -20..15, z -50..13, 36 behind its target).
		for (int d = 1; d <= 7; d++)
			lines.Add(DungeonPath + d + ": DungeonUI, BoxCollider; DungeonUI.dungeon_idx=Dungeon_" + d + "; Transform.position=(" + (4 * d - 19) + ", 0, 40)");
		// The dungeon page (DungeonUI finds it by name): the stage page's parts, the act's name, background and art.
		string di = "04 - SubUI/31 - Dungeon Info";
		lines.Add("-" + di + ": DungeonInfo" + InfoPage(lines, di, "DungeonInfo", "Dungeoninfo_battleDifficulty"));
		lines.Add(di + "/actbackground: MeshRenderer");
		// The building menu's upgrade half, and the upgrade page (StageUI finds it by name): the stage's icon and name, this
		// level and the next with their tax and bonus lines, the gold cost, upgrade and cancel.
		lines.Add("04 - SubUI/57 - BuildingInfoSlideMenu/root/Right: UIButtonMessage; UIButtonMessage.target=04 - SubUI/57 - BuildingInfoSlideMenu; UIButtonMessage.functionName=OnClick_Right");
		string up = "04 - SubUI/00 - BuildingUpgradePopup";
		lines.Add("-" + up + ": BuildingUpgradePopup");
		lines.Add(up + "/Title/Sprite_mainIcon: UISprite");
		lines.Add(up + "/Title/Label_name: UILabel");
		foreach (string label in new[] { "Label_Level", "Label_InfoText", "Label_NextLevel", "Label_InfoNextText", "Label_Cost" })
			lines.Add(up + "/Middle/" + label + ": UILabel");
		lines.Add(up + "/YesButton: UIButtonMessage; UIButtonMessage.target=" + up + "; UIButtonMessage.functionName=OnClick_Ok");
		lines.Add(up + "/YesButton/label title: UILabel");
		lines.Add(up + "/NoButton: UIButtonMessage; UIButtonMessage.target=" + up + "; UIButtonMessage.functionName=Onclick_Cancel");
		// An invasion that the stage's defence beat off (StageManager.Set_Invasion finds it by name): the attacker's name.
		lines.Add("-04 - SubUI/59 - AttackerDefendSlide: AttackerDefendSlide");
		lines.Add("04 - SubUI/59 - AttackerDefendSlide/Label_attacker: UILabel");
		// The invaders' list (Main.InvasionListOpen, from the war icon): four slots a page, up, down and close.
		string il = "04 - SubUI/InvasionListPage", slots = "";
		for (int i = 0; i < 4; i++)
		{
			lines.Add(il + "/slot" + i + ": InvasionListSlot");
			slots += (i > 0 ? ", " : "") + il + "/slot" + i;
		}
		lines.Add("-" + il + ": InvasionListPage; InvasionListPage.InvasionListSlots=[" + slots + "]");
		foreach (string button in new[] { "OnUp", "OnDown", "OnClose" })
			lines.Add(il + "/" + button + ": UIButtonMessage; UIButtonMessage.target=" + il + "; UIButtonMessage.functionName=" + button);
		lines.Add("01 - Menu/bottom/war/InvasionList: UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=InvasionListOpen");
		// The boxes of an exploration or an item-box harvest (RewordBoxManager, at most six): each box's icon, name and five stars.
		for (int i = 0; i < 6; i++)
		{
			string box = Boxes + "/box" + i, stars = "";
			for (int s = 0; s < 5; s++)
			{
				lines.Add(box + "/star" + s + ": UISprite");
				stars += (s > 0 ? ", " : "") + box + "/star" + s;
			}
			lines.AddRange(new[] { box + ": RewordBoxSlot, BoxCollider; RewordBoxSlot.stars=[" + stars + "]", box + "/icon: UISprite", box + "/name: UILabel" });
		}
		return lines.ToArray();
	}

	const string Boxes = "04 - SubUI/22 - WorkDoneManager/Explorer/RewordBoxManager";

	// The boxes' places, and their odds (designer data, in its plainest form): wood and stone hold a tier 1 item, bronze and
	// silver a tier 2, gold a tier 3.
	static string RewardBoxes()
	{
		List<string> places = new List<string>();
		for (int i = 0; i < 6; i++)
			places.Add(Boxes + "/box" + i);
		return "; RewordBoxManager.BoxGameObj=[" + string.Join(", ", places) + "]; RewordBoxManager._rewordBoxDB=" + Boxes + "; RewordBoxDB.list_Box_ReworditemDB=["
			+ "{box=WoodBox, reward_tier1_item_ratio=1}, {box=StoneBox, reward_tier1_item_ratio=1}, {box=BronzeBox, reward_tier2_item_ratio=1}, "
			+ "{box=SilverBox, reward_tier2_item_ratio=1}, {box=GoldBox, reward_tier3_item_ratio=1}]";
	}

	const string DungeonPath = "InGame Root/00 - Table/DungeonManager/Dungeon";

	// DungeonManager's list of the dungeons, in order.
	static string Dungeons()
	{
		List<string> paths = new List<string>();
		for (int d = 1; d <= 7; d++)
			paths.Add(DungeonPath + d);
		return "[" + string.Join(", ", paths) + "]";
	}
}
