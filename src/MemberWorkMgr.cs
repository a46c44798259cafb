/*
 * Holds per-level duration and price tables for party work (study, training, exploring), plus the
 * reward formulas for training and study. The static price fields are shared by every caller:
 * SetPrice overwrites them and Get_Price reads them, while the durations in Get_StartTime are
 * fixed in code. A WorkData instance also carries one party's running state and averaged member
 * stats. In each reward class the setter must run before Calc_Reward, which applies the stored
 * value for a level.
 */
using System.Collections.Generic;

public class WorkData
{
    private static float Study_Price_1 = 4000;
    private static float Study_Price_2 = 4000;
    private static float Study_Price_3 = 4000;
    private static float Study_Price_4 = 4000;
    private static float Study_Price_5 = 4000;

    /// <summary>
    /// Training prices double with each level, from 2000 up to 32000, while study prices stay at
    /// 4000 for every level.
    /// </summary>
    private static float Training_Price_1 = 4000/2;
    private static float Training_Price_2 = 4000;
    private static float Training_Price_3 = 4000*2;
    private static float Training_Price_4 = 4000*4;
    private static float Training_Price_5 = 4000*8;
    /// <summary>
    /// Arguments map by position: study levels 1 to 5 first, then training levels 1 to 5. Nothing
    /// checks for negative values.
    /// </summary>
    public static void SetPrice(float _studyPrice_1, float _studyPrice_2, float _studyPrice_3, float _studyPrice_4, float _studyPrice_5, 
                                float _trainingPrice_1, float _trainingPrice_2, float _trainingPrice_3, float _trainingPrice_4, float _trainingPrice_5)
    {
        Study_Price_1 = _studyPrice_1;
        Study_Price_2 = _studyPrice_2;
        Study_Price_3 = _studyPrice_3;
        Study_Price_4 = _studyPrice_4;
        Study_Price_5 = _studyPrice_5;

        Training_Price_1 = _trainingPrice_1;
        Training_Price_2 = _trainingPrice_2;
        Training_Price_3 = _trainingPrice_3;
        Training_Price_4 = _trainingPrice_4;
        Training_Price_5 = _trainingPrice_5;
    }

    public PartyState State;
    public float AVG_Level = 0;
    public Diligence AVG_Diligence = Diligence.Lazybones;
    public Intelligence AVG_Intelligence = Intelligence.Fool;
    public Physical AVG_Physical = Physical.Feeble;
    public Courage AVG_Courage;

    public int Worklevel = 0;
    public float seconds = 0;
    public float bad_seconds = 0;
    public float delta_Lazy_seconds = 0;
    public bool Lazy = false;
    public float wait_seconds = 0;

    public List<int> WholindexList = new List<int>();
    public int partyidx = -1;

    /// <summary>
    /// Explorer and Training use 30, 60, 90, 120 and 180 for levels 1 to 5, and Study ends at 150
    /// instead. PartyState.None and any level outside 1 to 5 give 0.
    /// </summary>
    public static float Get_StartTime(PartyState state, int work_level)
    {
        if( state == PartyState.None)
        {
            return 0;
        }
        else if( state == PartyState.Explorer)
        {
            switch (work_level)
            {
                case 1: return 30;
                case 2: return 60;
                case 3: return 90;
                case 4: return 120;
                case 5: return 180;
            }
        }
        else if( state == PartyState.Study )
        {
            switch (work_level)
            {
                case 1: return 30;
                case 2: return 60;
                case 3: return 90;
                case 4: return 120;
                case 5: return 150;
            }
        }
        else if( state == PartyState.Training )
        {
            switch (work_level)
            {
                case 1: return 30;
                case 2: return 60;
                case 3: return 90;
                case 4: return 120;
                case 5: return 180;
            }
        }
        return 0;
    }

    /// <summary>
    /// Explorer has no cases, so Explorer, None and any level outside 1 to 5 all reach the final
    /// return 0. Example: Training at level 3 with the default prices returns 8000.
    /// </summary>
    public static float Get_Price(PartyState state, int work_level)
    {
        if (state == PartyState.None)
        {
            return 0;
        }
        else if (state == PartyState.Explorer)
        {
            
        }
        else if (state == PartyState.Study)
        {
            switch (work_level)
            {
                case 1: return Study_Price_1;
                case 2: return Study_Price_2;
                case 3: return Study_Price_3;
                case 4: return Study_Price_4;
                case 5: return Study_Price_5;
            }
        }
        else if (state == PartyState.Training)
        {

            switch (work_level)
            {
                case 1: return Training_Price_1;
                case 2: return Training_Price_2;
                case 3: return Training_Price_3;
                case 4: return Training_Price_4;
                case 5: return Training_Price_5;
            }
        }
        return 0;
    }
}


public class Training_Reward
{
    public float AVG_Level = 0;
    public float AVG_PhysicalRatio = 0;
    public float reward_exp = 0;

    /// <summary>
    /// Maps the physical grade to a percentage from -40 to 40 in steps of 20. Any other value
    /// leaves the previous ratio as it was.
    /// </summary>
    public void Set_PhysicalRatio(Physical physical)
    {
        if(physical == Physical.Feeble)
        {
            AVG_PhysicalRatio = -40;
        }
        else if( physical == Physical.Slowcoach)
        {
            AVG_PhysicalRatio = -20;
        }
        else if( physical == Physical.Standard)
        {
            AVG_PhysicalRatio = 0;
        }
        else if( physical == Physical.Active)
        {
            AVG_PhysicalRatio = 20;
        }
        else if( physical == Physical.Athletic)
        {
            AVG_PhysicalRatio = 40;
        }
    }

    /// <summary>
    /// The base doubles per level (40, 80, 160, 320, 640) and is scaled by 1 plus the ratio as a
    /// fraction. Example: Active (20) at level 3 gives 160 + 160 × 0.2 = 192, and Feeble at level 1
    /// gives 40 − 16 = 24.
    /// </summary>
    public float Calc_Reward(int Train_level)
    {
        switch(Train_level)
        {
            case 1: return 40 + 40 * (AVG_PhysicalRatio / 100);
            case 2: return 80 + 80 * (AVG_PhysicalRatio / 100);
            case 3: return 160 + 160 * (AVG_PhysicalRatio / 100);
            case 4: return 320 + 320 * (AVG_PhysicalRatio / 100);
            case 5: return 640 + 640 * (AVG_PhysicalRatio / 100);
            default: return 0;
        }
    }

}


public class Study_Reward
{
    public float AVG_Intelligence = 0;
    public float reward_exp = 0;

    public void Set_IntelligenceRatio(Intelligence intelligence)
    {
        if( intelligence == Intelligence.Fool)
        {
            AVG_Intelligence = -40;
        }
        else if( intelligence == Intelligence.Dull)
        {
            AVG_Intelligence = -20;
        }
        else if( intelligence == Intelligence.Standard)
        {
            AVG_Intelligence = 0;
        }
        else if( intelligence == Intelligence.Smart)
        {
            AVG_Intelligence = 20;
        }
        else if( intelligence == Intelligence.Genius)
        {
            AVG_Intelligence = 40;
        }
    }

    /// <summary>
    /// Every level from 1 to 5 returns the same 0.025 × the stored value. The result therefore
    /// ranges from -1 (Fool) to 1 (Genius) and does not depend on the level.
    /// </summary>
    public float Calc_Reward(int Study_level)
    {
        switch (Study_level)
        {
            case 1: return 0.025f * AVG_Intelligence;
            case 2: return 0.025f * AVG_Intelligence;
            case 3: return 0.025f * AVG_Intelligence;
            case 4: return 0.025f * AVG_Intelligence;
            case 5: return 0.025f * AVG_Intelligence;
            default: return 0;
        }
    }
}
