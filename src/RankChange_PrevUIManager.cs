/*
 * Shows the player's previous rank beside the ranking entries above and below it, filled from two
 * MDNetwork events. OnOpen subscribes to both events, clears the stored data and both arrival
 * flags, then sends the request. Each callback fills its slots and sets its flag, and
 * Check_SumData reveals the tier only when both flags are set. OnClose removes both handlers, so
 * each OnOpen needs a matching OnClose or the handlers are added twice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class RankChange_PrevUIManager : RankChangeUIManager
{
    public GameObject 			TierObj;
    public UISprite				TierIcon;
    public LeagueTier			Tier		=LeagueTier.tier_1;

    public RankChange_CurrentUIManager currentRankChangeUIMan;


    public List<RankData>  UpRankingList = new List<RankData>();

    public List<RankData>  DownRankingList = new List<RankData>();


    public RankData  MyRanking = null;
    public RankChangeUISlot  MySlot; 
    public List<RankChangeUISlot>  UpSlotList = new List<RankChangeUISlot>(); 
    public List<RankChangeUISlot>  DownSlotList = new List<RankChangeUISlot>(); 

    /// <summary>
    /// Arrival flags for the two callbacks; OnOpen resets them and Check_SumData needs both to be
    /// true.
    /// </summary>
    bool							myrankdata		=false;
    bool							aroundrankdata	=false;


    // Use this for initialization
    public override void Awake() {
        base.Awake();

    }

    public void OnDestroy() {
    }

    public override void OnOpen()
    {
        Singleton<MDNetwork>.Instance.RankData_MyRank_LoadPass += CallBack_Data;
        Singleton<MDNetwork>.Instance.RankData_AroundME_LoadPass += CallBack_DataList;

        base.OnOpen();

        // The tier is read once per open, and its icon stays hidden until both data sets have
        // arrived.
        Tier=(LeagueTier)PlayerData.instance.PVPtier;

        TierObj.SetActiveRecursively(false);

        MyRanking=null;

        UpRankingList.Clear();
        DownRankingList.Clear();

        myrankdata		=false;
        aroundrankdata	=false;

        WebRequest_MyRank(PlayerData.instance.Playername);
    }

    public  void WebRequest_MyRank(string Name)
    {
        Singleton<MDNetwork>.Instance.WebRequestGetRankData();
    }


    /// <summary>
    /// Waits one second, then passes CallBack_Data a fixed entry (C_SWORDSMAN, level 10) in place
    /// of network data.
    /// </summary>
    IEnumerator WaitCallBack_Data(string Name)
    {
        yield return new WaitForSeconds(1f);

        RankData tempData	=new RankData();
        tempData.LeaderID	=EUnitID.C_SWORDSMAN;
        tempData.LeaderLev	=10;

        CallBack_Data(tempData);
    }


    public override void Rebuild() {

        Wait_Obj.SetActiveRecursively(false);

        MySlot.Rebuild();

        for(int i=0; i<UpSlotList.Count; i++)
        {
            UpSlotList[i].Rebuild();
        }
        for(int i=0; i<DownSlotList.Count; i++)
        {
            DownSlotList[i].Rebuild();
        }
    }

    /// <summary>
    /// After the base wait handling, every slot is set to an empty entry and redrawn.
    /// </summary>
    public override void Wait() {
        base.Wait();


        MySlot.Set(null);
        MySlot.Rebuild();


        for(int i=0; i<UpSlotList.Count; i++)
        {
            UpSlotList[i].Set(null);
            UpSlotList[i].Rebuild();
        }
        for(int i=0; i<DownSlotList.Count; i++)
        {
            DownSlotList[i].Set(null);
            DownSlotList[i].Rebuild();

        }
    }
    public void CallBack_Data(RankData _MyData)
    {
        // _MyData goes to the current-rank manager as received; only MyRanking has its Rank
        // replaced with the stored previous rank.
        MyRanking=new RankData(_MyData);

        currentRankChangeUIMan.CallBack_Data_Local(_MyData);

        MyRanking .Rank= PlayerData.instance.PrevRank;
        MySlot.Set(MyRanking);


        myrankdata		=true;

        Check_SumData();
    }

    public override void CallBack_DataList(List<RankData> _UpListData, List<RankData> _DownListData)
    {
        UpRankingList=_UpListData;
        DownRankingList=_DownListData;


        // Entries beyond the slot count are dropped and extra slots keep their content; for
        // example, five entries and three up slots show only the first three.
        for(int i=0; i<UpRankingList.Count; i++)
        {
            if(i < UpSlotList.Count )
            {
                UpSlotList[i].Set(UpRankingList[i]);
            }
        }
        for(int i=0; i<DownRankingList.Count; i++)
        {
            if(i < DownSlotList.Count )
            {
                DownSlotList[i].Set(DownRankingList[i]);
            }
        }

        aroundrankdata		=	true;
        Check_SumData();
    }

    public void Check_SumData()
    {
		// Whichever callback arrives second triggers the reveal; the sprite name is the enum name,
		// e.g. tier_1.
		if(myrankdata && aroundrankdata)
        {
            bRebuild=true;
            TierObj.SetActiveRecursively(true);
            TierIcon.spriteName=Tier.ToString();
        }
    }



    public override void OnClose() {

        Singleton<MDNetwork>.Instance.RankData_MyRank_LoadPass -=  CallBack_Data;
        Singleton<MDNetwork>.Instance.RankData_AroundME_LoadPass -= CallBack_DataList; 

        base.OnClose();

    }
}
