/*
 * Shows a PvP result panel. OnSet fills the name, win and loss counts, tier icons and ELO change,
 * then Update counts the shown ELO up or down from the old value to the new one and closes the
 * panel after a fixed wait. Both timers only advance while the Main scene is current.
 */
using UnityEngine;

public class PVPResultUIManager : MonoBehaviour {
    
    public UISprite tier1_icon;
    public UISprite tier2_icon;

    public UILabel name_val;
    public UILabel win_val;
    public UILabel lose_val;
    public UILabel elo_val;
    public UILabel elochange_val;
    public UISprite elo_icon;


    public int elo_prev  = 0; 
    public int elo_changed = 0;
    public int  delta_elo = 0;
    /// <summary>
    /// Length of the ELO count-up in seconds; also the reload value for delta_slipping_tick.
    /// </summary>
    float slipping_tick = 1.5f;

    public float delta_slipping_tick;
    
    /// <summary>
    /// Seconds the panel stays open before OnClose runs.
    /// </summary>
    float WaitTime = 5f;
    public float WaitTimeTick;

    public void OnSet(int prevelo, int currentelo, string _playername, LeagueTier _tier, int _wincount, int _losecount)
    {
        // A previous ELO of 0 is treated as 900 for the change shown.
        if (prevelo == 0)
            prevelo = 900;

        name_val.text = _playername;

     
        win_val.text = _wincount.ToString();
        lose_val.text = _losecount.ToString();

        tier1_icon.spriteName = _tier.ToString();
        tier2_icon.spriteName = _tier.ToString();

        elo_prev = prevelo;
        elo_changed = currentelo;

        int nDeltaElo = elo_changed-elo_prev;
        if(nDeltaElo > 0)
        {
            elo_icon.alpha = 1;
            elo_icon.spriteName = "up_examadd";
            elo_icon.gameObject.transform.localScale = new Vector3 (0.5f,0.6f,0.1f);
            elochange_val.text = nDeltaElo.ToString();
            delta_slipping_tick = slipping_tick;
        }
        else if(nDeltaElo < 0)
        {
            elo_icon.alpha = 1;
            elo_icon.spriteName = "down_examsub";
            // The down arrow reuses the up layout with a negative y scale, flipping it vertically.
            elo_icon.gameObject.transform.localScale = new Vector3 (0.5f,-0.6f,0.1f);
            elochange_val.text = (nDeltaElo*-1).ToString();
            delta_slipping_tick = slipping_tick;
        }
        else if(nDeltaElo == 0)
        {
            // With no change there is no count-up, so the final ELO is written right away.
            elo_icon.alpha = 0;
            elochange_val.text = string.Empty;
            elo_val.text = currentelo.ToString();
        }
        WaitTimeTick = WaitTime;
    }
    
    void Update()
    {
        if (delta_slipping_tick > 0f && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main)
        {
            delta_slipping_tick -= Time.deltaTime;

            // Elapsed seconds times the full change, clamped to the target: from 900 to 930, 0.5 s
            // gives 915 and 1 s already reaches 930, which is held for the rest of the 1.5 s.
            int d_e =(int)(( elo_changed-elo_prev) * (slipping_tick-delta_slipping_tick));
            int prev = 0;
            if(d_e > 0)
            {
                if(elo_prev+d_e <= elo_changed)
                    prev = elo_prev+d_e;
                else        
                    prev = elo_changed;
            }
            else
            {
                if(elo_prev+d_e >= elo_changed)
                    prev = elo_prev+d_e;
                else        
                    prev = elo_changed;
            }

            elo_val.text = prev.ToString();

            if (delta_slipping_tick <= 0f)
                delta_slipping_tick = 0f;
        }

        if (WaitTimeTick > 0f && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main)
        {
            WaitTimeTick -= Time.deltaTime;

            if (WaitTimeTick <= 0f)
            {
                OnClose();
            }
      
        }
    }

    public void OnClose()
    {
        // Records the current ELO as last shown and saves it before hiding the panel.
        PlayerData.instance.LastShowelo = PlayerData.instance.elo;
        PlayerData.instance.SavePVPDATA();

        gameObject.SetActiveRecursively(false);
    }
}
