/*
 * Lazily created singleton that owns the screens and the startup flow. init loads the message
 * popup, then looks up the user by device ID. A found user is parsed and the activity list fetched
 * before the main panel shows, while a lookup error opens registration. Screens are children of
 * "Canvas", found by name, given the component type mapped to that name, initialised and cached.
 * Panels replace the current panel, whereas popups are only activated on top of it.
 */
using NetEngine;
using gungame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


public class UIManager : MonoBehaviour
{
    /// <summary>
    /// The name-to-type map is filled when the component is created, so it is ready before any
    /// screen is loaded.
    /// </summary>
    private UIManager() { mScreenMap.Add(UIConst.PANEL_MAIN, typeof(PanelMain)); mScreenMap.Add(UIConst.PANEL_GAME, typeof(PanelGame)); mScreenMap.Add(UIConst.POPUP_MESSAGE, typeof(PopupMessage)); mScreenMap.Add(UIConst.POPUP_FINISH, typeof(PopupFinish)); mScreenMap.Add(UIConst.POPUP_REGISTER, typeof(PopupRegister)); mScreenMap.Add(UIConst.POPUP_GET_ITEM, typeof(PopupGetItem)); mScreenMap.Add("Item_TopBar", typeof(ItemTopBar)); }

    private void Awake()
    {
    }

    private IDictionary<string, System.Type> mScreenMap = new Dictionary<string, System.Type>();

    private IScreen mCurScreen;
    private ItemTopBar mTopBarItem;

    //广播消息
    private PopupMessage mPopupMessage;

    private IDictionary<string, IScreen> mScreens = new Dictionary<string, IScreen>();

    public EventSystem eventSystem;
    public static UIManager Instance
    {
        get
        {
            return GetInstance();
        }
    }

    private static UIManager s_Instance = null;

    /// <summary>
    /// The first access creates a new GameObject carrying this component, and later calls return
    /// that same instance.
    /// </summary>
    private static UIManager GetInstance()
    {
        if (s_Instance == null)
        {
            GameObject manager = new GameObject();
            manager.name = "UIManager";
            s_Instance = manager.AddComponent<UIManager>();
        }
        return s_Instance;
    }

    public void init()
    {
        eventSystem = GameObject.FindObjectOfType<EventSystem>();

        mPopupMessage = (PopupMessage)load(UIConst.POPUP_MESSAGE);
        mPopupMessage.gameObject.SetActive(true);
        mPopupMessage.Show();

        QuickLogin();
    }
    private string imei;
    public void QuickLogin()
    {
        imei = NetEngineManager.instance.getImei();

        Messager.Instance.FindByUserId(imei, OnSuccess, OnError);
    }

    private void OnSuccess(string s)
    {
        PlayerManager.Instance.SelfInfo = NetEngine.JsonParser.ToObject<PlayerInfo>(s);

        GetActivityList();
    }
    private void OnError(string s)
    {
        // A failed lookup saves the device ID and opens the register popup over whatever is
        // currently shown.
        NetEngineManager.instance.saveImei(imei);

        ShowPopup(UIConst.POPUP_REGISTER);
    }
    private void GetActivityList()
    {
        Messager.Instance.ActivityList(OnGetActivityListSuccess, OnGetActivityListError);
    }
    private void OnGetActivityListSuccess(string s)
    {
        DataActivityList list = JsonParser.ToObject<DataActivityList>(s);
        // An empty list leaves the previously stored activity data unchanged.
        if (list.arrayData.Length > 0)
        {
            GameInfoManager.instance.DataActivityList = list.arrayData;
        }

        MyGame.uiManager.ShowPanel(UIConst.PANEL_MAIN);
    }
    private void OnGetActivityListError(string s)
    {
        // Without the event list the main panel still shows, with whatever event data was set.
        MyGame.uiManager.ShowPanel(UIConst.PANEL_MAIN);
    }

    public System.Type GetScreenName(string name)
    {
        // The dictionary indexer throws KeyNotFoundException for any name not registered in the
        // constructor.
        return mScreenMap[name];
    }

    public IScreen load(string name)
    {
        GameObject canvas = GameObject.Find("Canvas");
        return getIScreen(canvas, name);
    }
    private IScreen loadGuide(string name)
    {
        GameObject canvas = GameObject.Find("Canvas_Guide");
        return getIScreen(canvas, name);
    }

    private IScreen getIScreen(GameObject root, string name)
    {
        // A screen's name serves as both its child name under the root and its key in the type
        // map.
        GameObject item = root.transform.Find(name).gameObject;
        System.Type type = GetScreenName(name);
        // Screens obtained through loadScreen are cached by name, so SetRoot and Init run only
        // once per screen.
        IScreen iscreen = item.AddComponent(type) as IScreen;
        iscreen.SetRoot(item);
        iscreen.Init(item);
        return iscreen;
    }

    private GameObject loadUIInstance(Transform parent, string name)
    {
        // Prefabs load from the Resources "UI/" folder. loadItem adds "Items/", so "Item_Gun"
        // becomes "UI/Items/Item_Gun".
        GameObject resource = Resources.Load("UI/" + name) as GameObject;

        GameObject item = Instantiate(resource) as GameObject;
        // Passing false keeps the prefab's local layout under the new parent.
        item.transform.SetParent(parent, false);
        item.transform.localScale = Vector3.one;
        return item;
    }

    public T loadItem<T>(Transform parent, string name, object data) where T : IScreen
    {
        return loadUIInstance<T>(parent, "Items/" + name, data);
    }



    private T loadUIInstance<T>(Transform parent, string name, object data) where T : IScreen
    {
        GameObject item = loadUIInstance(parent, name);
        T iscreen = item.AddComponent<T>();
        iscreen.Init(item);
        if (data != null)
        {
            iscreen.InitValue(data);
        }
        return iscreen;
    }

    private IScreen loadScreen(string screenId)
    {
        IScreen screen = null;
        if (!mScreens.TryGetValue(screenId, out screen))
        {
            screen = load(screenId);
            mScreens.Add(screenId, screen);
        }
        return screen;
    }

    public void ShowPanel(string screenId)
    {
        // The previous panel is only deactivated, so returning to it reuses the cached instance
        // and calls its Show again.
        removeScreen(mCurScreen);

        IScreen screen = loadScreen(screenId);
        mCurScreen = screen;
        screen.gameObject.SetActive(true);
        // Every panel switch hides the top bar. A panel that needs it, such as the main panel,
        // turns it back on in its Show, which runs afterwards.
        ShowTopBar(false);
        screen.Show();
    }

    public void removeScreen(IScreen screen)
    {
        if (screen == null)
            return;
        screen.gameObject.SetActive(false);
    }

    public void ShowPopup(string popupName, object data = null)
    {
        IScreen screen = loadScreen(popupName);
        // Popups leave mCurScreen untouched, so they stay over the current panel. Any data is
        // applied before Show.
        screen.gameObject.SetActive(true);
        if (data != null)
        {
            screen.InitValue(data);
        }
        screen.Show();
    }
    public void ShowMessage(string text)
    {
        mPopupMessage.AddNotify(text);
    }

    public void ShowGetItem(CommonItemData item, string nextPanel= null)
    {
        PopupGetItem screen = (PopupGetItem)loadScreen(UIConst.POPUP_GET_ITEM);
        screen.Show(item, nextPanel);
    }
    public void ShowGetItems(List<CommonItemData> items, string nextPanel = null)
    {
        PopupGetItem screen = (PopupGetItem)loadScreen(UIConst.POPUP_GET_ITEM);
        screen.Show(items, nextPanel);
    }
    public void ShowTopBar(bool isShow)
    {
        if (mTopBarItem == null)
        {
            // The top bar is loaded on first use through load, not through the screen cache.
            mTopBarItem = (ItemTopBar)this.load("Item_TopBar");
        }
        mTopBarItem.gameObject.SetActive(isShow);
    }
}
