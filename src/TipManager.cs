/*
 * Shows a random tip by localizing a key from tipDB behind the prefix "Tip. ".
 */
using UnityEngine;

public class TipManager : MonoBehaviour
{
    public TipDB tipDB;
    public UILabel textscript;

    public void OnStart()
    {
        string result = tipDB.Get_RandomTip();

        textscript.text = "Tip. " + Localization.instance.Get(result);
    }
}
