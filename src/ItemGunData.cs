/*
 * Displays one gun stat as a localized name, a number and a row of up to three bar images, of
 * which the first value bars are switched on. Init collects the bars, and InitValue fills
 * everything from an ItemGunData.Data.
 */
using gungame;
using NetEngine;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemGunData : IScreen
{
    private Text textName;
    private Text textValue;
    private List<GameObject> values;

    private const int DATA_LENGTH = 3;

    public override void Init(GameObject item)
    {
        textName = item.getComponent<Text>("Text_Name");
        textValue = item.getComponent<Text>("Text_Value");

        values = new List<GameObject>();
        // Bars are found as FG/Image_BG_0, _1 and _2. The search stops at the first missing index,
        // so any bars after a gap are never collected.
        for (int i = 0; i < DATA_LENGTH; i++)
        {
            GameObject value = item.getGameObject("FG/Image_BG_" + i);
            if (value != null)
                values.Add(value);
            else
                break;
        }
    }

    public override void InitValue(object aData)
    {
        Data data = (Data)aData;

        if (textName != null)
        {
            textName.text = StrData.GetStr(data.name);
        }
        if (textValue != null)
        {
            textValue.text = data.value.ToString();
        }
        if (values.Count > 0)
            for (int i = 0; i < values.Count; i++)
            {
                // Example: value 2 lights bars 0 and 1 and hides bar 2. A value of three or more
                // lights all bars, and zero or less lights none.
                values[i].SetActive(i < data.value);
            }
    }

    public class Data
    {
        public int value;
        public STR name;
        public Data(int value, STR name)
        {
            this.value = value;
            this.name = name;
        }

    }
    public override void Hide()
    {
        
    }
    public override void Show()
    {
        
    }
}
