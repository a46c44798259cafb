// The "Main" scene's pages of opening pages, notices and quests, tutorials, server messages (jobs 5, 7-9).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	const string Notices = "Managers/Notices", Tutorial = "04 - SubUI/14 - Tutorial";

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
		lines.Add("-" + guide + "/TutoObj");	// it and the next icon start hidden: IngameTutorial.OnOn shows them in the battle
		lines.Add(guide + "/TutoObj/message: UILabel");
		lines.Add("-" + guide + "/NextIcon: BoxCollider, UIButtonMessage; UIButtonMessage.target=" + guide + "; UIButtonMessage.functionName=OnNext");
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

	// TutorialDB's steps (design data), each step's text a localization key, for every chain the code starts: the chain,
	// its count of steps, and the steps that wait for the player's own action (a page's NextEvent, its OnOk on the step it
	// loads, or its Set), which have no OK button. The count is the value the chain's starter (Main.Start, a page) takes as
	// done, as TutorialManager.OnOk ends a chain on the first index it has no step for and then saves it; where a branch of
	// OnOk moves on to another chain (Main1_2 at 5, Event_2 at 10, Event_23 at 23 ...) the count ends there, and where a
	// step is shown or loaded past the starter's value (Event_4's 1, Event_6's 4 before its reward at 5, Event_11's 8 from
	// the machine) it is in.
	static readonly string[] Chains =
	{
		"Main1_1 15 12-14", "Main1_2 5", "Main1_3 2", "Event_1 6 3-5", "Event_2 10 1-8", "Event_3 3", "Event_4 2", "Event_5 3",
		"Event_6 5", "Event_7 3", "Event_8 6 0-2,5", "Event_9 1", "Event_10 3", "Event_11 9 7", "Event_12 2", "Event_13 4",
		"Event_14 5 3", "Event_15 7 2-4,6", "Event_16 1", "Main2_1 6", "Event_17 3", "Event_18 1", "Event_19 2", "Event_20 1",
		"Event_21 4", "Event_22 2", "Main2_2 7", "Main2_3 4", "Event_23 23 4-6,8,10,12,14,16,20-21", "Main3_1 11", "Event_24 2",
		"Event_25 4", "Event_26 1", "Event_27 3", "Main3_2 3", "Main3_3 7", "Main4_1 12", "Event_28 3", "Event_29 4", "Event_30 1",
		"Event_31 4", "Main4_2 4", "Main4_3 7", "Main5_1 12", "Event_32 3", "Event_33 2", "Event_34 4", "Event_35 3", "Main5_2 3",
		"Main5_3 13", "Main6_1 5", "Event_36 1", "Event_37 2", "Event_38 3", "Event_39 3", "Event_40 2", "Event_41 4", "Main6_2 7",
		"Main6_3 6", "Main7_1 9", "Event_42 1", "Event_43 2", "Event_44 2", "Event_45 6", "Event_46 8", "Event_47 4", "Event_48 7",
		"Event_49 5", "Event_50 9", "Ending 42", "Event_51 2", "Event_52 1", "Event_53 1", "Event_54 1", "Event_55 4", "Event_56 1",
		"Event_57 1", "Event_58 14", "Event_59 1", "Event_60 1", "Event_61 1", "Event_62 3", "Event_63 1", "Event_64 1", "Event_65 2",
		"Event_66 10", "Event_67 1", "Event_68 1", "Event_69 2", "Event_70 3", "Event_71 2", "Event_72 1", "Event_73 1", "Event_74 1",
		"Event_75 1", "Event_76 2", "Event_77 11", "Event_78 21", "Event_79 1", "Event_80 1", "Event_81 6 2-3", "Event_82 1",
		"Event_83 1", "Event_84 1", "Event_85 2", "Event_86 2 1", "Event_87 2 0", "Event_90 18 1-3,6-8,10-13,15-17", "Event_100 4",
	};

	static string TutorialSteps()
	{
		List<string> chains = new List<string>();
		foreach (string chain in Chains)
		{
			string[] words = chain.Split(' ');
			chains.Add(Steps((TutorialType)Enum.Parse(typeof(TutorialType), words[0]), int.Parse(words[1]), words.Length > 2 ? words[2] : ""));
		}
		return "[" + string.Join(", ", chains) + "]";
	}

	// True when step i is in the list of waiting steps ("2-4,6").
	static bool Waits(string waiting, int i)
	{
		foreach (string range in waiting.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] ends = range.Split('-');
			if (i >= int.Parse(ends[0]) && i <= int.Parse(ends[ends.Length - 1]))
				return true;
		}
		return false;
	}

	static string Steps(TutorialType type, int count, string waiting)
	{
		List<string> steps = new List<string>();
		for (int i = 0; i < count; i++)
			steps.Add("{index=" + i + ", type=" + type + ", message_key=tutorial_" + type + "_" + i + (Waits(waiting, i) ? ", bConfirmButton=false, targetObj_ismain=true}" : "}"));
		return "{type=" + type + ", data=[" + string.Join(", ", steps) + "]}";
	}
}
