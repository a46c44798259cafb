// The "Main" scene's pages of opening pages, notices and quests, tutorials, server messages (jobs 5, 7-9).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	const string Notices = "Managers/Notices", Tutorial = "05 - Tutorial";

	static string[] OpeningTable()
	{
		List<string> lines = new List<string>();
		// The notice icons (NoticeListManager.Rebuild gives each its sprite and its button's target and function:
		// OnQuest, ShowExamProccess, ShowExamResult, ShowWorkResult, ShowChanceCardToolTip), named by their index and
		// hidden until a notice takes them.
		for (int i = 0; i < 5; i++)
		{
			string at = Notices + "/" + i;
			lines.Add("-" + at);
			lines.Add(at + "/base_icon: UISprite, BoxCollider, UIButtonMessage");
			lines.Add(at + "/exam_icon: UISprite, BoxCollider, UIButtonMessage");
			lines.Add(at + "/exam_smallicon: UISprite");
			lines.Add(at + "/exam_timerlabel: UILabel");
			lines.Add(at + "/chancecard_label: UILabel");
			lines.Add(at + "/item circle");
			// The lobby's own notices (NoticeListManagerMain: OnInvasion, OnBandit, the exam, search and machine icons).
			at = Notices + "/main/" + i;
			lines.Add("-" + at);
			lines.Add(at + "/base_icon: UISprite, BoxCollider, UIButtonMessage");
			lines.Add(at + "/base_label: UILabel");
			lines.Add(at + "/item circle");
		}
		// The quest reward page's confirm (TutorialReward.OnConfirm pays and moves the tutorial on).
		lines.Add("04 - SubUI/28 - TutorialReward/ok: BoxCollider, UIButtonMessage; UIButtonMessage.target=04 - SubUI/28 - TutorialReward; UIButtonMessage.functionName=OnConfirm");
		// The tutorial's three layouts (TutorialManager.Rebuild finds their parts by name); OkButton1 is the step's OK,
		// OkButton2 only marks the object the step waits for.
		lines.Add(Tutorial + ": TutorialManager; TutorialManager.emptyObj=" + Tutorial + "/empty; TutorialManager.leftObj=" + Tutorial + "/left; TutorialManager.rightObj=" + Tutorial + "/right");
		foreach (string layout in new[] { "empty", "left", "right" })
		{
			string at = Tutorial + "/" + layout;
			lines.Add("-" + at);
			lines.Add(at + "/OkButton1: BoxCollider, UIButtonMessage; UIButtonMessage.target=" + Tutorial + "; UIButtonMessage.functionName=OnOk");
			lines.Add(at + "/OkButton2: UIAnchor");
			lines.Add(at + "/effect_circle: UIAnchor");
			if (layout == "empty")
				continue;
			foreach (string sprite in new[] { "illust", "illust2", "illust3", "image", "image_back", "base", "base1" })
				lines.Add(at + "/" + sprite + ": UISprite");
			foreach (string label in new[] { "name", "name1", "message", "message1" })
				lines.Add(at + "/" + label + ": UILabel");
			lines.Add(at + "/BG: MeshRenderer");
		}
		// The battle's guardian tutorial (both GuardianManagers' ingameTutorial): five steps, each text a localization key,
		// moved on by its next icon; on the last the player uses the guardian itself, through its icon's collider.
		string ui = "InGame Root/BattleProto03/BattleUI", guide = ui + "/IngameTutorial";
		lines.Add(guide + ": IngameTutorial; IngameTutorial.TutoStrKey=[tutorial_guardian_0, tutorial_guardian_1, tutorial_guardian_2, tutorial_guardian_3, tutorial_guardian_4];"
			+ " IngameTutorial.iconCollider=" + ui + "/team1Guardian/icon_collider; IngameTutorial._message=" + guide + "/TutoObj/message");
		lines.Add(guide + "/TutoObj/message: UILabel");
		lines.Add(guide + "/NextIcon: BoxCollider, UIButtonMessage; UIButtonMessage.target=" + guide + "; UIButtonMessage.functionName=OnNext");
		lines.Add(ui + "/team1Guardian/icon_collider: BoxCollider, UIButtonMessage; UIButtonMessage.target=" + ui + "/team1Guardian; UIButtonMessage.functionName=UseGuardian");
		return lines.ToArray();
	}

	// The notice managers' icon pools, for their line in MainScene.cs.
	static string NoticeIcons()
	{
		List<string> icons = new List<string>(), main = new List<string>();
		for (int i = 0; i < 5; i++)
		{
			icons.Add(Notices + "/" + i);
			main.Add(Notices + "/main/" + i);
		}
		return "; NoticeListManager.ObjList=[" + string.Join(", ", icons) + "]; NoticeListManagerMain.ObjList=[" + string.Join(", ", main) + "]";
	}

	// TutorialDB's steps (design data), each step's text a localization key: the new player's lobby tutorial Main1_1,
	// steps 0 to 14 (Main.Start begins it while tutorial_doneIdx[0] < 15; steps 12 to 14 wait for the building, the stage
	// page and its start, which call NextEvent, so they have no OK button), and Main1_2, steps 0 to 4 (begun on stage 12
	// with the first quest's reward; TutorialManager.OnOk ends it on 5).
	static string TutorialSteps()
	{
		return "[" + Steps(TutorialType.Main1_1, 15, 12) + ", " + Steps(TutorialType.Main1_2, 5, 5) + ", " + Steps(TutorialType.Event_5, 3, 3) + "]";
	}

	static string Steps(TutorialType type, int count, int waiting)
	{
		List<string> steps = new List<string>();
		for (int i = 0; i < count; i++)
			steps.Add("{index=" + i + ", type=" + type + ", message_key=tutorial_" + type + "_" + i + (i >= waiting ? ", bConfirmButton=false, targetObj_ismain=true}" : "}"));
		return "{type=" + type + ", data=[" + string.Join(", ", steps) + "]}";
	}
}
