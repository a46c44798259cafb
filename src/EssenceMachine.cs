/*
 * A slider that turns essence into XP on a machine card. SetMax caps the spendable essence at
 * whichever is smaller: the XP still needed to reach the level-39 maximum, or the player's current
 * essence. Slider changes scale that cap and pass the amount to the machine, and opening or
 * closing resets the slider, the card and the stored values.
 */
using UnityEngine;
public class EssenceMachine : MonoBehaviour
{
    public Camera MainCamera;
    public Machine machine;

    private float _essence = 0;
    private int _max_essence = 0;

    public float val = 0;
    public bool bCanUse = false;

    public UtilitiesSlider _Slider;
    public float duration = 1f;

    public void OnOpen()
    {
        bCanUse = true;
        ReSet();
    }

    public void SetXP(float _selectXp)
    {
        // If _max_essence is zero, this float division gives Infinity or NaN instead of throwing.
        val = (_selectXp / _max_essence);
        _Slider.Set_ratio(val);
    }

    public void SetMax(float Nowexp)
    {
        // For example, if CalcMaxEXP(39) is 5000 and Nowexp is 4200, deltaXp is 800. With 1000
        // essence the cap becomes 801; with 500 essence it becomes 500.
        float currentxp = CharactorUI.CalcMaxEXP(39);
        int deltaXp = (int)(currentxp - Nowexp);

        if (deltaXp < PlayerData.instance.current_Essence)
        {
            _max_essence = deltaXp + 1;
        }
        else
        {
            _max_essence = PlayerData.instance.current_Essence;
        }
    }

    public void ReSet()
    {
        _Slider.OnReset();
        machine.ReSet_XpCard();
        _essence = 0;
        val = 0;
    }


    public void Close_forActive()
    {
        bCanUse = false;
    }

    public void OnSliderChange(float ratio)
    {
        // For example, a ratio of 0.5 with a cap of 801 sends 400.5 essence to the machine.
        _essence = _max_essence * ratio;

        machine.Set_XpCard_Enhance(_essence);
    }

    public void OnClose()
    {
        bCanUse = false;
        ReSet();
    }
}
