/*
 * Shows a change in Elo rating. OnSet scales the panel up, picks an up or down icon and the size
 * of the change, and starts a 2.5-second countdown. While the Main scene is active, Update counts
 * the shown rating from the old value toward the new one, then OnDone hides the panel by scaling
 * it to zero.
 */
using UnityEngine;
using System.Collections;

public class EloChangeUIManager : MonoBehaviour {
    #region Public Variables
    public LeagueTimer leagueTimer;
    public UILabel elo_val;
    public UILabel elochange_val;
    public UISprite elo_icon;
    public int elo_prev;
    public int elo_changed;
    #endregion

    #region Private Variables
    public int delta_elo;
    public float delta_slipping_tick;
    private float slipping_tick = 2.5f;
    #endregion

    #region Public Methods
    /// <summary>
    /// The first instance to run Awake becomes the singleton; later instances do not replace it and
    /// are not destroyed.
    /// </summary>
    private static EloChangeUIManager _instance = null;
    public static EloChangeUIManager instance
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
    public void OnSet(int prevelo, int currentelo)
    {
        // A scale of 3 makes the panel visible; OnDone sets the scale to zero to hide it.
        gameObject.transform.localScale = new Vector3(3.0f, 3.0f, 0.1f);

        elo_prev = prevelo;
        elo_changed = currentelo;

        int delta_elo = elo_changed - elo_prev;
        if (delta_elo > 0)
        {
            elo_icon.spriteName = "up_examadd";
            elo_icon.gameObject.transform.localScale = new Vector3(0.5f, 0.6f, 0.1f);
            elochange_val.text = delta_elo.ToString();
            delta_slipping_tick = slipping_tick;
        }
        else if(delta_elo < 0)
        {
            elo_icon.spriteName = "down_examsub";
            // The negative y scale flips the icon vertically.
            elo_icon.gameObject.transform.localScale = new Vector3(0.5f, -0.6f, 0.1f);
            // The label shows how large the drop was, without a sign.
            elochange_val.text = (delta_elo * -1).ToString();
            delta_slipping_tick = slipping_tick;
        }
        else
        {
            // If there is no change, the panel is hidden at once and no countdown starts.
            OnDone();
        }
    }
    #endregion

    #region Private Methods
    private void Update()
    {
        if (delta_slipping_tick > 0.0f)
        {
            // The countdown pauses while there is no SceneChangeManager or the current scene is
            // not Main.
            if (SceneChangeManager.instance != null)
            {
                if (SceneChangeManager.instance.CurrentSceneID == SceneName.Main)
                {
                    delta_slipping_tick -= Time.deltaTime;

                    // The change is multiplied by elapsed seconds, not by a fraction, and then
                    // clamped to the new rating. For example, going from 1000 to 1020 shows 1010
                    // after 0.5 s and 1020 from 1 s on.
                    int delta_elo = (int)((elo_changed - elo_prev) * (slipping_tick - delta_slipping_tick));
                    int _elochange;
                    if (delta_elo > 0)
                        if (elo_prev + delta_elo <= elo_changed) _elochange = elo_prev + delta_elo; else _elochange = elo_changed;
                    else
                        if (elo_prev + delta_elo >= elo_changed) _elochange = elo_prev + delta_elo; else _elochange = elo_changed;

                    elo_val.text = _elochange.ToString();

                    if (delta_slipping_tick <= 0.0f)
                    {
                        delta_slipping_tick = 0.0f;
                        OnDone();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Shrinks the panel to zero over one second with iTween, then calls OnDone.
    /// </summary>
    private IEnumerator Doing_small()
    {
        iTween.ScaleTo(gameObject, new Vector3(0f, 0f, 0.1f), 1.0f);
        yield return new WaitForSeconds(1.0f);

        OnDone();
    }
    #endregion

    public void OnDone()
    {
        gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.1f);
    }
}
