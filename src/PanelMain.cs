/*
 * Main menu for choosing a gun. It builds one toggle item per gun in a scroll list, then shows the
 * selected gun's name, price, stats and model. It also offers play, buy, ad-reward coins and a
 * hold-to-fire preview. Selecting an item stores the gun in currentGun and redraws through
 * UpdateShow, which the gun store also calls through its update event.
 */
using NetEngine;
using gungame;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelMain : IScreen
{
    private GameObject content;

    private Button buttonVideo;
    private Button buttonAddCoin;
    private Button buttonPlay;
    private Button buttonBuy;
    private RepeatButton buttonAny;

    private Text textName;
    private Text textPlay;
    private Text textPrice;

    private ItemGunData itemGunDataWeight;
    private ItemGunData itemGunDataFireRate;
    private ItemGunData itemGunDataAmmo;

    private ScrollRectRefresh scrollRectRefresh;

    private DBGun currentGun;

    /// <summary>
    /// Position in the gun list to preselect and scroll to. It is filled from the gun store's used
    /// ID, so that ID is treated as a list index.
    /// </summary>
    private int selectedIndex;
    private int itemCount;

    public override void Init(GameObject item)
    {  
        scrollRectRefresh = transform.Find("Scroll View").gameObject.GetComponent<ScrollRectRefresh>();
        content = item.getGameObject("Scroll View/Viewport/Content");

        buttonVideo = item.getComponent<Button>("Button_Video");
        buttonAddCoin = item.getComponent<Button>("Button_AddCoin");
        buttonPlay = item.getComponent<Button>("Button_Play");
        buttonBuy = item.getComponent<Button>("Button_Buy");
        buttonAny = item.getComponent<RepeatButton>("BG/Repeat");

        textName = item.getComponent<Text>("Name/Text");
        textPlay = buttonPlay.gameObject.getComponent<Text>("Text");
        textPrice = buttonBuy.gameObject.getComponent<Text>("Text");

        itemGunDataWeight = item.addComponent<ItemGunData>("Data/Item_Gun_Data_Weight");
        itemGunDataFireRate = item.addComponent<ItemGunData>("Data/Item_Gun_Data_FIreRate");
        itemGunDataAmmo = item.addComponent<ItemGunData>("Data/Item_Gun_Data_Ammo");

        InitStrs();
        CreateItems();
        InitEvents();

        MyGame.gun.SetOnUpdateEvent(UpdateShow);
    }

    public override void InitValue(object data)
    {
       
    }

    private void InitStrs()
    {
        textPlay.text = StrData.GetStr(STR.PLAY);
    }
    private void InitEvents()
    {
        buttonVideo.onClick.AddListener(() =>
        {
            if (UnityAdsManager.CanShow())
            {
                UnityAdsManager.Show(RewardCoin);
            }
            else
            {
                MyGame.uiManager.ShowMessage(StrData.GetStr(STR.NO_ADS));
            }
        });
        buttonAddCoin.onClick.AddListener(() =>
        {
            // Adds a fixed 10000 coins. Show makes this button visible only when the
            // MORE_CURRENCIES flag is on.
            MyGame.currency.AddCurrency(CurrencyID.COIN, 10000);
        });

        buttonPlay.onClick.AddListener(() =>
        {
            // Depends on currentGun, which only OnSelectGun sets. The play manager receives its
            // data and starts before the game panel's Show, which reads the gun controller's ammo
            // maximum.
            PlayManager.Instance.SetData(currentGun);
            PlayManager.Instance.Play();

            MyGame.uiManager.ShowPanel(UIConst.PANEL_GAME);
            MyGame.gun.SetUsedID(currentGun.id);
            selectedIndex = MyGame.gun.GetUsedID();

            MyGame.soundManager.playButtonDefault();
        });
        buttonBuy.onClick.AddListener(() =>
        {
            MyGame.gun.Buy(currentGun);
        });

        // Holding the background fires the preview model, and releasing it stops firing.
        buttonAny.onPress.AddListener(() =>
        {
            ModelManager.Instance.Shoot();
        });
        buttonAny.onRelease.AddListener(() =>
        {
            ModelManager.Instance.Stop();
        });
    }

    public override void Show()
    {
        BGMManager.Big();
        ModelManager.Instance.ChangeBG();
        UIManager.Instance.ShowTopBar(true);
        scrollRectRefresh.Init(itemCount);
        // A Play click updates selectedIndex, so the list reopens scrolled to the last gun played.
        scrollRectRefresh.Refresh(selectedIndex);

        buttonVideo.gameObject.SetActive(UnityAdsManager.CanShow());
        buttonAddCoin.gameObject.SetActive(GameDebug.Instance.MORE_CURRENCIES);
    }

    private void UpdateShow(DBGun gun)
    {
        textName.text = StrData.GetStr(gun.name);
        // Owned guns show Play and unowned guns show Buy with the price, never both.
        textPrice.text = gun.price.ToString();

        //SetAcitve
        buttonPlay.gameObject.SetActive(MyGame.gun.IsGunOwned(gun.id));
        buttonBuy.gameObject.SetActive(!MyGame.gun.IsGunOwned(gun.id));

        ModelManager.Instance.CreateGun(gun);

        //showdata
        ShowData();
    }
    /// <summary>
    /// Reads currentGun rather than UpdateShow's argument, so the stats follow the gun last
    /// selected in the list.
    /// </summary>
    private void ShowData()
    {
        itemGunDataWeight.InitValue(new ItemGunData.Data(currentGun.weight, STR.WEIGHT));
        itemGunDataFireRate.InitValue(new ItemGunData.Data(currentGun.fireRate, STR.FIRE_RATE));
        itemGunDataAmmo.InitValue(new ItemGunData.Data(currentGun.ammo, STR.AMMO));
    }
    public override void Hide()
    {
        
    }
    

    private void CreateItems()
    {
        List<DBGun> guns = MyGame.gun.GetGuns();
        selectedIndex = MyGame.gun.GetUsedID();
        itemCount = guns.Count;

        // A single ToggleGroup on the content holds every gun toggle, so at most one can be on.
        ToggleGroup group = content.AddComponent<ToggleGroup>();
        for (int i = 0; i < guns.Count; i++)
        {
            ItemGun.Data data = new ItemGun.Data(guns[i], group);
            ItemGun item = MyGame.uiManager.loadItem<ItemGun>(content.transform, "Item_Gun", data);
            item.SetSelectEvent(OnSelectGun);
            // Compares list position with the used ID. If that ID is out of range, no item is
            // preselected.
            if (i == selectedIndex)
            {
                item.Select();
            }
        }
    }
    private void OnSelectGun(DBGun gun)
    {
        currentGun = gun;
        UpdateShow(gun);
    }


    private void RewardCoin()
    {
        // With int arguments the upper bound is excluded, so the reward is 1000 to 1499 coins. The
        // popup is shown before the coins are added.
        int coins = Random.Range(1000, 1500);
        CommonItemData data = new CommonItemData(CurrencyID.COIN, coins);

        MyGame.uiManager.ShowGetItem(data);
        MyGame.currency.AddCurrency(CurrencyID.COIN, coins);
    }
}
