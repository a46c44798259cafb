/*
 * The on-screen essence counter. Rebuild keeps the old total, reads the new one from PlayerData,
 * plays a gain effect and sound when the total went up, and starts a one-second count. Update
 * moves the label from the old total to the new one over that second, and RebuildDone writes the
 * final value.
 */
using UnityEngine;

public class EssenceManager : MonoBehaviour
{
    public UILabel essence_val;
    public int essence;

    public GameObject EffectObj;
    public GameObject Gain_Effect;

    public AudioClip EssenceGain_Sound;


    public float delta_slipping_tick;
    private int delta_essence;
    private float slipping_tick = 1f;

    #region Public Methods
    private static EssenceManager _instance = null;
    public static EssenceManager instance
    {
        get { return _instance; }
    }
    public void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }
    public void Rebuild()
    {
        // delta_essence holds the total from before this update, which the count starts from.
        delta_essence = essence;
        essence = PlayerData.instance.current_Essence;
        if (essence - delta_essence > 0)
        {
            // Each gain adds a new effect child; EffectObj then points only to the newest one.
            EffectObj = NGUITools.AddChild(gameObject, Gain_Effect);
            EffectObj.transform.localPosition = new Vector3(0, 0, -1f);
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(EssenceGain_Sound, false);
            }
        }
        
        delta_slipping_tick = slipping_tick;
    }
    private void Update()
    {
        if (delta_slipping_tick > 0.0f)
        {
            delta_slipping_tick -= Time.deltaTime;

            // Because slipping_tick is 1, the elapsed time is also the fraction done. For example,
            // going from 100 to 160 shows 130 after 0.5 s, and the result is clamped so it never
            // passes the new total.
            int delta = (int)((essence - delta_essence) * (slipping_tick - delta_slipping_tick));
            int deltaexp = 0;
            if (delta > 0)
                if (delta_essence + delta <= essence) deltaexp = delta_essence + delta; else deltaexp = essence;
            else
                if (delta_essence + delta >= essence) deltaexp = delta_essence + delta; else deltaexp = essence;

            essence_val.text = deltaexp.ToString();


            if (delta_slipping_tick <= 0.0f)
            {
                delta_slipping_tick = 0.0f;
                RebuildDone();
            }
        }
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Returns the number of characters in num's decimal form, with the minus sign counted; for
    /// example, 1234 gives 4 and -5 gives 2.
    /// </summary>
    private int eachidx(int num)
    {
        int temp = 0;
        string numcpy = string.Empty;

        numcpy = string.Format("{0}", num);
        temp = numcpy.Length;

        return temp;
    }
    #endregion

    public void RebuildDone()
    {
        essence_val.text = essence.ToString();
    }

    public void AddEssence_Button()
    {

    }
}
