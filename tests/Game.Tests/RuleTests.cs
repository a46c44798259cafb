// Tests of the rules and error branches sign-in, the first load and the lobby rest on: MDNetwork's reply handling,
// its answer to the server's cheating code, and PlayerData's placing of units in parties (PartyManager).
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	static bool Shown(string path)
	{
		GameObject go = Runner.Find(path);
		return go != null && go.activeInHierarchy;
	}

	// A reply text reaches the client as RequestWebCommand hands it on: MDNetwork.ProcessWebResult.
	static void Reply(string text)
	{
		typeof(MDNetwork).GetMethod("ProcessWebResult", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(Singleton<MDNetwork>.Instance, new object[] { text });
	}

	// A new device on the Title, not yet signed in.
	static void Title()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", Guid.NewGuid().ToString("N"));
		Play.Boot();
		Assert.True(LoginTests.Until(() => Shown("LogIn Root/GoogleLoginDesc/confirm")));
		Runner.Frames(2);
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	[Fact]
	public void OnlyAJsonArrayOfRepliesIsHandledAndServerOffOverridesTheRequestsOwnHandling()
	{
		Title();
		int coupon = (int)ESendCodes.ESC_NEWCOUPON_LOAD, off = (int)EReturnCodes.ERC_SERVEROFF;
		PlayerData.instance.m_CuponList.Clear();

		Reply("{\"msg\":" + coupon + ",\"R\":1,\"CouponArray\":[5]}");
		Assert.Empty(PlayerData.instance.m_CuponList);

		Reply("[{\"msg\":" + coupon + ",\"R\":" + off + ",\"CouponArray\":[5],\"message\":\"back at nine\"}]");
		Assert.Empty(PlayerData.instance.m_CuponList);
		Assert.Equal("back at nine", PlayerData.instance.server_message.message_label.text);

		Reply("[{\"msg\":" + coupon + ",\"R\":1,\"CouponArray\":[5]}]");
		Assert.Equal(new[] { 5 }, PlayerData.instance.m_CuponList);
	}

	// The server cannot be reached when the player taps Start: no reply will come, and a warning says so.
	[Fact]
	public void ARequestThatGetsNoReplyWarnsThePlayer()
	{
		Title();
		Assert.True(LoginTests.Until(() => Shown("LogIn Root/GoogleLoginDesc/confirm")));
		Runner.Click("LogIn Root/GoogleLoginDesc/confirm");
		string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:1");
		try
		{
			Runner.Click("LogIn Root/Pages/lobby/main");
			Assert.True(LoginTests.Until(() => Shown("PlayerData/warning")));
		}
		finally { Environment.SetEnvironmentVariable("GAME_SERVER_URL", url); }
		Assert.Equal("CLOASE_APP_AND_RETRY_AGAIN", Runner.Find("PlayerData/warning/_message").GetComponent<UILabel>().text);
	}

	[Fact]
	public void SignInRefusedAsCheatingWarnsButAnUnknownRefusalAsksForANickname()
	{
		Title();
		// A request whose param changed after it was stamped: the server's reply carries the cheating code.
		string param = "{\"req\":801,\"UID\":\"" + Guid.NewGuid().ToString("N") + "\"}";
		Reply(Play.Server.Handle(param, GameServer.Server.Stamp(param.Replace("801", "802"))));
		Runner.Frames(2);
		Assert.True(Shown("PlayerData/warning"));
		Assert.Equal("SERVER_ERROR_CHEAT", Runner.Find("PlayerData/warning/_message").GetComponent<UILabel>().text);
		Assert.False(Shown("PlayerData/typingForMobile"));

		Runner.Click("PlayerData/warning/Closeobj");
		Reply("[{\"msg\":" + (int)ESendCodes.ESC_NEWLOGIN + ",\"R\":" + (int)EReturnCodes.ERC_NOVALIDSESSION + "}]");
		Assert.True(LoginTests.Until(() => Shown("PlayerData/typingForMobile/submit")));
		Assert.False(Shown("PlayerData/warning"));
	}

	// AddCharactorUI (the first load) puts a ready-slot unit in the party of its slot index; the party page
	// (PartyEdit) clears a party to the bench and moves units in by index; a full party keeps a unit out.
	[Fact]
	public void UnitsGoToThePartyOfTheirReadySlotAndMoveBetweenPartiesAndBench()
	{
		Play.Boot();
		Runner.Frames(2);
		PlayerData data = PlayerData.instance;
		PartyManager pm = data._PartyManager;
		int[] slots = { 0, 4, 5, 24, 25, -1 };
		EPartyID[] parties = { EPartyID.PID_PARTY1, EPartyID.PID_PARTY1, EPartyID.PID_PARTY2, EPartyID.PID_PARTY5, EPartyID.PID_NOTSET, EPartyID.PID_NOTSET };
		for (int i = 0; i < slots.Length; i++)
		{
			data.AddCharactorUI(9000 + i, new CharactorUI(9000 + i, EUnitID.C_SWORDSMAN, Rarity.Elite, 1, 0f, true, slots[i]));
			if (parties[i] != EPartyID.PID_NOTSET)
				Assert.Equal(parties[i], pm.GetPartyByID(parties[i]).GetUnit(9000 + i).WHEREIAM);
		}
		// Slots 25 and -1 belong to no party: those units are in none, not even on the bench.
		Assert.Equal(new[] { 2, 1, 0, 0, 1, 0 }, Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6 }, p => pm.GetPartyByID((EPartyID)p).COUNT));
		data.AddCharactorUI(9100, new CharactorUI(9100, EUnitID.C_SWORDSMAN, Rarity.Elite, 1, 0f, false, 0));
		Assert.Equal(EPartyID.PID_BENCH, pm.GetPartyByID(EPartyID.PID_BENCH).GetUnit(9100).WHEREIAM);

		pm.ClearPartyToBench(EPartyID.PID_PARTY1);
		Assert.Equal(0, pm.GetPartyByID(EPartyID.PID_PARTY1).COUNT);
		PartyUnit moved = pm.GetPartyByID(EPartyID.PID_BENCH).GetUnit(9001);
		Assert.True(moved.WHEREIAM == EPartyID.PID_BENCH && !moved.myCharUI.isreadyslot);

		pm.MoveUnitToParty_withIndex(EPartyID.PID_BENCH, 9001, EPartyID.PID_PARTY3, 12);
		moved = pm.GetPartyByID(EPartyID.PID_PARTY3).GetUnit(9001);
		Assert.True(moved.WHEREIAM == EPartyID.PID_PARTY3 && moved.myCharUI.isreadyslot && moved.myCharUI.idx == 12);

		for (int w = 9200; w < 9205; w++)
			data.AddCharactorUI(w, new CharactorUI(w, EUnitID.C_SWORDSMAN, Rarity.Elite, 1, 0f, true, 15));
		pm.MoveUnitToParty(EPartyID.PID_PARTY3, 9001, EPartyID.PID_PARTY4);
		Assert.Equal(EPartyID.PID_PARTY3, pm.GetPartyByID(EPartyID.PID_PARTY3).GetUnit(9001).WHEREIAM);
		Assert.Null(pm.GetPartyByID(EPartyID.PID_PARTY4).GetUnit(9001));
	}
}
