/*
 * Fills the in-game league header. OnShow writes the local player's name, Elo, party name and
 * party talk into the team1 labels, and the opponent's values from GameMain into the team2 labels;
 * OnHide deactivates the panel.
 */
using UnityEngine;

public class ingameLeagueUI : MonoBehaviour
{
    public UILabel team1_Name;
    public UILabel team1_Score;
    public UILabel team1_PartyName;
    public UILabel team1_PartyTalk;

    public UILabel team2_Name;
    public UILabel team2_Score;
    public UILabel team2_PartyName;
    public UILabel team2_PartyTalk;

    public void OnShow()
    {
        team1_Name.text = PlayerData.instance.Playername;
        // Elo is truncated to a whole number for display, so 1512.8 shows as 1512.
        team1_Score.text = ((int)PlayerData.instance.elo).ToString();
        team1_PartyName.text = GameMain.instance.myPartyName;
        team1_PartyTalk.text = GameMain.instance.myPartyTalk;

        team2_Name.text = GameMain.instance.oppName;
        team2_Score.text = ((int)GameMain.instance.oppElo).ToString();
        team2_PartyName.text = GameMain.instance.oppPartyName;
        team2_PartyTalk.text = GameMain.instance.oppPartyTalk;


    }

    public void OnHide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
