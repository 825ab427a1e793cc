/*
 * End-of-round popup. Each Show fills in the round score and a best score. Its accept button
 * resets play, closes the popup and returns to the main panel.
 */
using gungame;
using UnityEngine;
using UnityEngine.UI;
using NetEngine;

public class PopupFinish : IScreen
{
    private Text textTitle;
    private Text textScore;
    private Text textScoreMax;
    private Button buttonAccept;

    public override void Init(GameObject item)
    {
        textTitle = item.getComponent<Text>("Text_Title");
        textScore = item.getComponent<Text>("Text_Score");
        textScoreMax = item.getComponent<Text>("Text_ScoreMax");
        buttonAccept = item.getComponent<Button>("Button_Accept");

        InitStrs();
        InitEvents();
    }
    private void InitStrs()
    {
        textTitle.text = StrData.GetStr(STR.WINNER);
    }
    private void UpdateStr()
    {
        int score =PlayManager.Instance.GetScore();

        int max = PlayerManager.Instance.SelfInfo.d_userData.score;
        // The best shown is the larger of this round's score and the stored best, without saving
        // it. For example, a score of 42 against a stored 30 shows 42.
        if (score > max)
        {
            max = score;
        }

        textScore.text = score + string.Empty;
        textScoreMax.text = StrData.GetStr(STR.BEST_SCORE) + ": " + max;
    }

    public override void InitValue(object data)
    {

    }
    private void InitEvents()
    {
        buttonAccept.onClick.AddListener(() =>
        {
            // Play is reset before Remove and ShowPanel, so the main panel opens on a cleared play
            // state.
            PlayManager.Instance.Reset();
            Remove();
            MyGame.uiManager.ShowPanel(UIConst.PANEL_MAIN);
        });
    }
    public override void Hide()
    {
        
    }
    public override void Show()
    {
        UpdateStr();
    }
}
