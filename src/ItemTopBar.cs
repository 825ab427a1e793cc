/*
 * Top bar showing the player's coins and best score, both read from the player's stored user data.
 * Init draws both once, then redraws the coins on each currency-change event and the score when
 * the play manager reports a new maximum.
 */
using gungame;
using NetEngine;
using UnityEngine;
using UnityEngine.UI;

public class ItemTopBar : IScreen
{
	private Text textCoin;
	private Text textScore;

	public ItemTopBar()
	{

	}
    public void Start()
    {
    }

    public override void Init(GameObject item)
	{
		textCoin = item.getComponent<Text>("Coin/Text_Number");
		textScore = item.getComponent<Text>("Text_Score");

        UpdateCoin();
		UpdateScore();
		// This is a multicast event, so every Init call adds one more subscription.
		MyGame.data.onCurrencyChanged += UpdateCoin;
		PlayManager.Instance.SetOnUpdateScoreMaxEvent(UpdateScore);
	}

	private void UpdateCoin()
	{
        textCoin.text = PlayerManager.Instance.SelfInfo.d_userData.money+ string.Empty;
    }

	private void UpdateScore()
	{
        textScore.text = StrData.GetStr(STR.BEST_SCORE) + ": " + PlayerManager.Instance.SelfInfo.d_userData.score;

    }

	public override void InitValue(object data)
	{
    }

    public override void Show()
    {
        
    }
    public override void Hide()
    {
        
    }

}
