/*
 * Holds one daily reward entry: a reward type paired with an integer Charge.
 */
using UnityEngine;

public class DailyRewardData
{
    public DayRewardType dayRewardType;
    public int Charge;


    public DailyRewardData(DayRewardType _dayRewardType, int _Charge)
    {
        dayRewardType = _dayRewardType;
        Charge = _Charge;
    }
}
