// The "Main" scene's pages of friends, invite codes, chat, options, back key and rating (jobs 46-50).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	const string FriendPage = "04 - SubUI/FriendManagement", SetupPage = "04 - SubUI/Setup", ChatWindow = "InGame Root/ChatSystem/ChatWindow",
		Anchor = "InGame Root/BattleProto03/BattleUI/Camera/Anchor", InvitePage = Anchor + "/InvitePage";

	static string[] FriendTable()
	{
		string none = "[" + string.Join(", ", System.Linq.Enumerable.Repeat("null", 14)) + "]";
		List<string> lines = new List<string>
		{
			// The friends page: its tabs (the friend list stays open beside them), the notice, and close.
			"-" + FriendPage + ": FriendManagement; FriendManagement.m_kNotice=" + FriendPage + "/Notice",
			FriendPage + "/search_Tab: UISprite, UIButtonMessage; UIButtonMessage.target=" + FriendPage + "; UIButtonMessage.functionName=OnSearch",
			FriendPage + "/inviteList_Tab: UISprite, UIButtonMessage; UIButtonMessage.target=" + FriendPage + "; UIButtonMessage.functionName=OnInviteList",
			FriendPage + "/giftList_Tab: UISprite, UIButtonMessage; UIButtonMessage.target=" + FriendPage + "; UIButtonMessage.functionName=OnGiftList",
			FriendPage + "/inviteCode_Tab: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "; UIButtonMessage.functionName=OnInviteCode",
			FriendPage + "/close: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "; UIButtonMessage.functionName=OnClose",
			FriendPage + "/Notice/text_desc: UILabel",
			FriendPage + "/Notice/close: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "; UIButtonMessage.functionName=NoticeClose",
			// A friend's page (a friend slot opens it; its tab, the last one seen): remove.
			Button(FriendPage + "/info_Tab", FriendPage, "OnCurrentInfo_PrevData", "UISprite, UIButtonMessage"),
			FriendPage + "/CurrentInfo: FriendCurrentInfo",
			FriendPage + "/CurrentInfo/RemoveButton: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "/CurrentInfo; UIButtonMessage.functionName=OnRemove",
			// Search a name, then invite the one found; NoneObj is the "no such player" text.
			FriendPage + "/Search: FriendSearch; FriendSearch.text_box=" + FriendPage + "/Search/input/text_box",
			FriendPage + "/Search/input: UIInput; UIInput.label=" + FriendPage + "/Search/input/text_box",
			FriendPage + "/Search/input/text_box: UILabel",
			FriendPage + "/Search/search: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "/Search; UIButtonMessage.functionName=OnSearch",
			FriendPage + "/Search/InviteObj: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "/Search; UIButtonMessage.functionName=OnInvite",
			FriendPage + "/Search/NoneObj: UILabel; UILabel.text=NotExist_FriendSearch",
			FriendPage + "/GiftList/GetAllButton: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "/GiftList; UIButtonMessage.functionName=OnReciveAllGift",
			// What the opened gifts held: one kind (fist) or keys and essence (twice), each an icon and a value.
			"-" + FriendPage + "/GiftList/GiftOpen: FriendGiftOpen; FriendGiftOpen.fist_0=" + FriendPage + "/GiftList/GiftOpen/fist/fist_0; FriendGiftOpen.twice_0=" + FriendPage + "/GiftList/GiftOpen/twice/twice_0; FriendGiftOpen.twice_1=" + FriendPage + "/GiftList/GiftOpen/twice/twice_1",
			FriendPage + "/GiftList/GiftOpen/fist/fist_0/icon: UISprite",
			FriendPage + "/GiftList/GiftOpen/fist/fist_0/val: UILabel",
			FriendPage + "/GiftList/GiftOpen/twice/twice_0/icon: UISprite",
			FriendPage + "/GiftList/GiftOpen/twice/twice_0/val: UILabel",
			FriendPage + "/GiftList/GiftOpen/twice/twice_1/icon: UISprite",
			FriendPage + "/GiftList/GiftOpen/twice/twice_1/val: UILabel",
			FriendPage + "/GiftList/GiftOpen/close: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "/GiftList/GiftOpen; UIButtonMessage.functionName=OnClose",
			// The invite-code tab: my code and its count, copy; paste a code, send it.
			"-" + FriendPage + "/InviteCode: InviteCode",
			FriendPage + "/InviteCode/inviteCode_CopyObj: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "/InviteCode; UIButtonMessage.functionName=OnCopy",
			FriendPage + "/InviteCode/inviteCode_PasteObj: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "/InviteCode; UIButtonMessage.functionName=OnPaste",
			FriendPage + "/InviteCode/inviteCode_ConfirmObj: UIButtonMessage; UIButtonMessage.target=" + FriendPage + "/InviteCode; UIButtonMessage.functionName=OnConfirm",
			// After a won battle: invite the friend summoned or the league opponent.
			"-" + InvitePage + ": BattleEndInvite",
			InvitePage + "/send: UIButtonMessage; UIButtonMessage.target=" + InvitePage + "; UIButtonMessage.functionName=OnSendInvite",
			InvitePage + "/close: UIButtonMessage; UIButtonMessage.target=" + InvitePage + "; UIButtonMessage.functionName=OnClose",
			// Back in a battle: the pause button and its page (resume, give up); a boss's taunt, while shown, is skipped first.
			Anchor + "/Pause: GamePause_Event, UIButtonMessage; UIButtonMessage.target=" + Anchor + "/Pause; UIButtonMessage.functionName=OnPause",
			Anchor + "/PausePage/resume: UIButtonMessage; UIButtonMessage.target=" + Anchor + "/PausePage; UIButtonMessage.functionName=OnResume",
			Anchor + "/PausePage/giveup: UIButtonMessage; UIButtonMessage.target=" + Anchor + "/PausePage; UIButtonMessage.functionName=OnGiveUp",
			// The taunt: the boss's name, message and background, a tap on it skips it; a blank voice and effect for each of the
			// fourteen bosses (BossTauntDesc.Set indexes them from C_Act_Boss_1).
			Anchor + "/Panel/TauntDesc: BossTauntDesc; BossTauntDesc.message=" + Anchor + "/Panel/TauntDesc/Message; BossTauntDesc._Name=" + Anchor + "/Panel/TauntDesc/Name"
				+ "; BossTauntDesc.background=" + Anchor + "/Panel/TauntDesc/Background; BossTauntDesc._Collider=" + Anchor + "/Panel/TauntDesc/Collider"
				+ "; BossTauntDesc.ListVoiceObj=" + none + "; BossTauntDesc.ListEffectObj=" + none,
			"-" + Anchor + "/Panel/TauntDesc/Message: UILabel",
			"-" + Anchor + "/Panel/TauntDesc/Name: UILabel",
			"-" + Anchor + "/Panel/TauntDesc/Background: UISprite",
			Button("-" + Anchor + "/Panel/TauntDesc/Collider", Anchor + "/Panel/TauntDesc", "SkipTaunt", "BoxCollider, UIButtonMessage"),
			// Options: the game settings (each a row with left and right), game info, language, close (saves).
			"-" + SetupPage + ": Setup; Setup.vernum=" + SetupPage + "/GameInfoObj/vernum; Setup.m_phonUID=" + SetupPage + "/GameInfoObj/m_phonUID",
			SetupPage + "/GameSet_tab: UISprite, UIButtonMessage; UIButtonMessage.target=" + SetupPage + "; UIButtonMessage.functionName=OnGameSet",
			SetupPage + "/GameInfo_tab: UISprite, UIButtonMessage; UIButtonMessage.target=" + SetupPage + "; UIButtonMessage.functionName=OnGameInfo",
			SetupPage + "/close: UIButtonMessage; UIButtonMessage.target=" + SetupPage + "; UIButtonMessage.functionName=OnClose",
			SetupPage + "/GameInfoObj/vernum: UILabel",
			"MobileLogin: MobileCreateAccount",	// game info reads the client version from it
			SetupPage + "/GameInfoObj/m_phonUID: UILabel",
			"-" + SetupPage + "/LanguageOptions: SetupButton_Language",
			SetupPage + "/LanguageOptions/close: UIButtonMessage; UIButtonMessage.target=" + SetupPage + "/LanguageOptions; UIButtonMessage.functionName=OnCloseClick",
			// The back key: the exit question (the one in the lobby, and the start's own until then); the objects it looks at.
			"PanelDepthManager: PanelDepthManager",
			"-PanelDepthManager/Exit: ExitConfirm",
			"-04 - SubUI/ExitPopup: ExitConfirm",
			"04 - SubUI/ExitPopup/yes: UIButtonMessage; UIButtonMessage.target=04 - SubUI/ExitPopup; UIButtonMessage.functionName=YES",
			"04 - SubUI/ExitPopup/no: UIButtonMessage; UIButtonMessage.target=04 - SubUI/ExitPopup; UIButtonMessage.functionName=NO",
			"-InGame Root/LoadingforLeague",
			"-InGame Root/LoadingforStageBattle",
			"01 - Menu/top_Manager/GooglePlay/background/goMove: TweenPosition",
			// Chat: the mini line (tap: large), the large window (text list, message input, channel, close), the channel move.
			"InGame Root/ChatSystem: ChatSystem",
			ChatWindow + "/MiniChatWindow: UIButtonMessage; UIButtonMessage.target=InGame Root/ChatSystem; UIButtonMessage.functionName=MiniToLagePopup",
			ChatWindow + "/Text List: UITextList; UITextList.textLabel=" + ChatWindow + "/Text List/LabelTextArea",
			ChatWindow + "/Text List/LabelTextArea: UILabel",
			ChatWindow + "/Text List/UISlicedSpriteFront",
			ChatWindow + "/SendMessage: UIInput; UIInput.eventReceiver=InGame Root/ChatSystem; UIInput.functionName=SendChat",
			ChatWindow + "/SubmitBtn: UIButtonMessage; UIButtonMessage.target=InGame Root/ChatSystem; UIButtonMessage.functionName=ChannelSelect",
			ChatWindow + "/SubmitBtn/LabelText: UILabel",
			ChatWindow + "/InputChannel: UIInput",
			ChatWindow + "/InputChannel/UILabel: UILabel",
			ChatWindow + "/Close: UIButtonMessage; UIButtonMessage.target=InGame Root/ChatSystem; UIButtonMessage.functionName=LargeToMiniPopup",
			ChatWindow + "/ChannelMoving/InputText: UIInput",
			ChatWindow + "/ChannelMoving/InputText/UILabel: UILabel",
			ChatWindow + "/ChannelMoving/ok: UIButtonMessage; UIButtonMessage.target=InGame Root/ChatSystem; UIButtonMessage.functionName=ChannelChange",
		};
		// The lists' rows (five a page), each with its buttons: a friend (tap: their page; send a gift), an invitation, a gift.
		lines.Add(FriendPage + "/CurrentList: FriendCurrentList; FriendCurrentList.Slots=" + Rows(lines, FriendPage + "/CurrentList", "FriendManagementSlot_CurrentFriend", "sendgift_icon=OnSendGift"));
		lines.Add(FriendPage + "/InviteList: FriendInviteList; FriendInviteList.Slots=" + Rows(lines, FriendPage + "/InviteList", "FriendManagementSlot_InviteFriend", "accept_icon=OnAccept", "reject_icon=OnReject"));
		lines.Add(FriendPage + "/GiftList: FriendGiftList; FriendGiftList.Slots=" + Rows(lines, FriendPage + "/GiftList", "FriendManagementSlot_GiftFriend", "gift_icon=OnReciveGift"));
		foreach (string list in new[] { "CurrentList", "InviteList", "GiftList" })
		{
			lines.Add("-" + Button(FriendPage + "/" + list + "/UpButton", FriendPage + "/" + list, "OnUp"));	// the lists show them when there is a page to go to
			lines.Add("-" + Button(FriendPage + "/" + list + "/DownButton", FriendPage + "/" + list, "OnDown"));
		}
		foreach (string row in new[] { "BGM: SetupButton_battleBGM", "CameraView: SetupButton_battleCameraView", "Speed: SetupButton_battleSpeed", "League: SetupButton_League", "AutoEquip: SetupButton_AutoEquip" })
		{
			string path = SetupPage + "/GameSetObj/" + row.Split(':')[0];
			lines.Add(SetupPage + "/GameSetObj/" + row);
			foreach (string side in new[] { "left=OnLeft", "right=OnRight" })
				lines.Add(path + "/" + side.Split('=')[0] + ": UIButtonMessage; UIButtonMessage.target=" + path + "; UIButtonMessage.functionName=" + side.Split('=')[1]);
		}
		lines.Add(SetupPage + "/GameSetObj/Difficulty: SetupButton_battleDifficulty");	// a tap (its OnClick) steps easy, normal, hard
		foreach (string button in new[] { "language=OnClickLanguage", "term1=View_Term1", "term2=View_Term2", "notice=View_Notice", "facebook=View_facebook",
			"hungryapp=View_HungryApp", "navercafe=View_NaverCafe", "reset=OnGameReset" })
			lines.Add(SetupPage + "/GameInfoObj/" + button.Split('=')[0] + ": UIButtonMessage; UIButtonMessage.target=" + SetupPage + "; UIButtonMessage.functionName=" + button.Split('=')[1]);
		foreach (string button in new[] { "kor=OnClick_kor", "eng=OnClick_eng", "jap=OnClick_jap" })
			lines.Add(SetupPage + "/LanguageOptions/" + button.Split('=')[0] + ": UIButtonMessage; UIButtonMessage.target=" + SetupPage + "/LanguageOptions; UIButtonMessage.functionName=" + button.Split('=')[1]);
		return lines.ToArray();
	}

	// Five rows "list/slotN" of the slot class, each with its buttons (child=function); returns their list value.
	static string Rows(List<string> lines, string list, string slot, params string[] buttons)
	{
		List<string> rows = new List<string>();
		for (int i = 0; i < 5; i++)
		{
			string row = list + "/slot" + i;
			rows.Add(row);
			lines.Add(row + ": " + slot);
			foreach (string button in buttons)
				lines.Add(row + "/" + button.Split('=')[0] + ": UISprite, UIButtonMessage; UIButtonMessage.target=" + row + "; UIButtonMessage.functionName=" + button.Split('=')[1]);
		}
		return "[" + string.Join(", ", rows) + "]";
	}
}
