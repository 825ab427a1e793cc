/*
 * Reward popup that steps through a list of items one at a time. Show stores the list and the
 * next-panel name, draws the first entry, pops the info box in and plays a particle burst. Each
 * accept click advances to the next item. After the last one, the popup removes itself and opens
 * the next panel if one was named.
 */
using DG.Tweening;
using gungame;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupGetItem : IScreen
{
    private ParticleSystem particle;

    private Text textTitle;
    private Text textOK;
    private Button buttonAccept;
    private ItemBase itemIcon;
    private GameObject info;

    private List<CommonItemData> mItems;
    private int currentIndex;

    //next dialog
    private string nextPanel;


    public override void Init(GameObject item)
    {
        info = item.getGameObject("Info");
        textTitle = info.getComponent<Text>("Text_Title");
        buttonAccept = info.getComponent<Button>("Button_Accept");
        textOK = buttonAccept.gameObject.getComponent<Text>("Text");
        itemIcon = info.addComponent<ItemBase>("Item_Base");
        particle = item.getComponent<ParticleSystem>("UI-Get_Item/baozha2");

        InitStr();
        InitEvents();
	
    }
    private void InitStr()
    {
    }


    public override void InitValue(object data)
    {
        
    }
    private void InitEvents()
    {
        buttonAccept.onClick.AddListener(() =>
        {
            Next();
        });
    }

    private void Next()
    {
        // Example: with two items, the first click moves to index 1 and redraws. The second click
        // reaches 2, which equals the count, so the popup closes.
        currentIndex++;

        if (currentIndex < mItems.Count)
        {
            UpdateView();
        }
        else
        {
            Remove();
            if (nextPanel != null)
                MyGame.uiManager.ShowPanel(nextPanel);
        }
    }

    public void Show(CommonItemData item, string nextDialog)
    {
        // A single item is wrapped in a new list, so both overloads share one path.
        mItems = new List<CommonItemData>();
        mItems.Add(item);
        Show(mItems, nextDialog);
    }
    public void Show(List<CommonItemData> items, string nextDialog)
    {
        mItems = items;
        nextPanel = nextDialog;

        currentIndex = 0;
        UpdateView();
        ShowTween();

        gameObject.SetActive(true);
        particle.Play();
    }

    private void UpdateView()
    {
        CommonItemData item = mItems[currentIndex];

        Sprite sprite = item.GetIcon();
        string desc = "X" + item.count;
        // The info text is "X" plus the count, such as "X1200", with a null title. The icon is
        // resized to its sprite by default.
        ItemBase.Data data = new ItemBase.Data(sprite, desc, null);
        itemIcon.InitValue(data);
    }
    public override void Hide()
    {
        
    }
    public override void Show()
    {
        
    }

    private void ShowTween()
    {
        // A zero-length tween snaps the scale to 0, then the box grows to full size over 0.25 s.
        info.transform.DOScale(0, 0);
        info.transform.DOScale(1, 0.25f);
    }
}
