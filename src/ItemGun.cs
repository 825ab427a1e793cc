/*
 * Shows one gun as a selectable list entry: Init finds the name text and toggle under the item and
 * attaches one toggle listener, InitValue binds a gun and its toggle group, and the callback set
 * by SetSelectEvent receives the bound gun whenever the toggle turns on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using gungame;
/// <summary>
/// Item gun.
/// </summary>
public class ItemGun : IScreen
{
    public class Data
    {
        public DBGun gun;
        public ToggleGroup toggleGroup;

        public Data(DBGun gun, ToggleGroup toggleGroup)
        {
            this.gun = gun;
            this.toggleGroup = toggleGroup;
        }

    }

    private Text textName;
    private Toggle toggle;
    private DBGun dbGun;
    private Action<DBGun> onSelect;

    public override void Init(GameObject item)
    {
        textName = UIUtils.getComponent<Text>(item, "Text_Name");
        toggle = UIUtils.getComponent<Toggle>(item, "Toggle");

        InitEvents();
    }
    private void InitEvents()
    {
        // The listener reads dbGun and onSelect when it fires, so later rebinding needs no new
        // listener; turning off is ignored.
        toggle.onValueChanged.AddListener((isSelect) =>
        {
            if (isSelect && onSelect != null)
            {
                onSelect(dbGun);
            }
        });

    }

    public override void InitValue(object aData)
    {
        // Init must run first; the cast throws unless aData is Data.
        Data data = (Data)aData;
        dbGun = data.gun;
        textName.text = StrData.GetStr(dbGun.name);
        toggle.group = data.toggleGroup;
    }

    public override void Hide()
    {
    }

    public override void Show()
    {
    }

    public void SetSelectEvent(Action<DBGun> onSelect)
    {
        this.onSelect = onSelect;
    }

    public void Select()
    {
        // Setting isOn raises the listener, so this also calls onSelect when the toggle was off.
        toggle.isOn = true;
    }
}
