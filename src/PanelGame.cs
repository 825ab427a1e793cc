/*
 * In-game HUD that shows the live score, the coin count and an ammo widget. For new players it
 * pauses play behind a guide button. Init wires the widgets and subscribes to score and coin
 * events from the play and prop managers. Show resets the ammo maximum each time the panel opens.
 */
using NetEngine;
using gungame;
using UnityEngine;
using UnityEngine.UI;

public class PanelGame : IScreen
{
    private Text textScore;
    private Text textCoin;
    private Text textGuide;

    private Button buttonGuide;
    private ItemAmmo itemAmmo;

    public override void Init(GameObject item)
    {
        textScore = item.getComponent<Text>("Text_Score");
        textCoin = item.getComponent<Text>("Coin/Text_Number");
        buttonGuide = item.getComponent<Button>("Button_Guide");
        textGuide = buttonGuide.gameObject.getComponent<Text>("Text");
        // The attached ItemAmmo's own Init asks PlayManager for the gun controller, so that
        // controller has to be available when this panel is first loaded.
        itemAmmo = item.addComponent<ItemAmmo>("Item_Ammo");

        InitTexts();
        InitEvents();

        PlayManager.Instance.SetUpdateScoreEvent(UpdateScore);
        PropManager.Instance.SetOnCoinChangedEvent(UpdateCoin);
    }

    public override void InitValue(object data)
    {

    }
    private void InitEvents()
    {
        buttonGuide.onClick.AddListener(() =>
        {
            buttonGuide.gameObject.SetActive(false);
            // Clicking the guide resumes the time that Show froze.
            Time.timeScale = 1;
        });
    }

    public override void Show()
    {
        BGMManager.Small();

        int ammo = PlayManager.Instance.GetGunController().GetAmmoMax();
        ItemAmmo.Data data = new ItemAmmo.Data(ammo);
        itemAmmo.InitValue(data);
        //判断是否显示新手指南
        if (PlayerManager.Instance.SelfInfo.d_userData.score <10)
        {
            // A stored best score under 10 counts as a new player. The guide appears, and a
            // timeScale of 0 halts time-scaled play until the button is clicked.
            buttonGuide.gameObject.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            buttonGuide.gameObject.SetActive(false);
        }
    }

    public override void Hide()
    {
        
    }


    private void InitTexts()
    {
        textScore.text = "0";
        textCoin.text = MyGame.currency.GetCurrency(CurrencyID.COIN) + string.Empty;

        textGuide.text = StrData.GetStr(STR.GUIDE);
    }

    private void UpdateScore(int score)
    {
        textScore.text = score.ToString();
    }
    private void UpdateCoin(int coin)
    {
        textCoin.text = coin.ToString();
    }

}
