using gungame;
using NetEngine;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown for a device id the server does not know: the player enters a name and starts.
/// </summary>
public class PopupRegister : IScreen
{
    private Text textTitle;
    private Text textPlaceholder;
    private Text textStart;
    private InputField inputName;
    private Button buttonStart;

    public override void Init(GameObject item)
    {
        textTitle = item.getComponent<Text>("Text_Title");
        inputName = item.getComponent<InputField>("InputField");
        textPlaceholder = item.getComponent<Text>("InputField/Placeholder");
        buttonStart = item.getComponent<Button>("Button_Start");
        textStart = buttonStart.gameObject.getComponent<Text>("Text");

        InitStrs();
        InitEvents();
    }

    private void InitStrs()
    {
        textTitle.text = StrData.GetStr(STR.LOGIN);
        textPlaceholder.text = StrData.GetStr(STR.ENTER_YOUR_NAME);
        textStart.text = StrData.GetStr(STR.START);
    }

    private void InitEvents()
    {
        buttonStart.onClick.AddListener(() =>
        {
            // Letters, digits and underscores only; an empty name is refused too.
            if (!ToolFunc.ExpressionFilter(inputName.text))
            {
                MyGame.uiManager.ShowMessage(StrData.GetStr(STR.ENTER_YOUR_NAME));
                return;
            }
            Messager.Instance.UpdatePlayerInfo(CreatePlayer(inputName.text), OnRegistered, null);
        });
    }

    /// <summary>
    /// A new player under this device's id: the starting coins, no best score, and every gun listed
    /// with only the first one owned.
    /// </summary>
    private PlayerInfo CreatePlayer(string name)
    {
        PlayerData data = new PlayerData();
        data.money = new GameConstData().GetData().INITIAL_COIN;
        data.score = 0;
        data.guns = new Dictionary<GunID, bool>();
        for (GunID id = 0; id < GunID.Count; id++)
        {
            data.guns[id] = id == 0;
        }

        PlayerInfo info = new PlayerInfo();
        info.userId = NetEngineManager.instance.getImei();
        info.name = name;
        info.d_userData = data;
        return info;
    }

    private void OnRegistered(string s)
    {
        Remove();
        MyGame.uiManager.QuickLogin();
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
