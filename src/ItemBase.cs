/*
 * Generic icon-plus-text widget. Init looks up an optional icon image, title and info text by
 * child path, and InitValue copies an ItemBase.Data into whichever of them exist.
 */
using UnityEngine;
using UnityEngine.UI;
using gungame;

public class ItemBase : IScreen
{
    private Image imageIcon;
    private Text textTitle;
    private Text textInfo;

    public override void Init(GameObject item)
    {
        imageIcon = item.getComponent<Image>("Image_Icon");
        textTitle = item.getComponent<Text>("Text_Title");
        textInfo = item.getComponent<Text>("Text_Info");
    }

    public override void InitValue(object aData)
    {
        Data data = (Data)aData;

        // Each child is optional, so a missing component is skipped instead of failing. A null
        // icon leaves the previous sprite in place.
        if (imageIcon != null && data.icon != null)
        {
            imageIcon.sprite = data.icon;
            if(data.setIconNativeSize)
                imageIcon.SetNativeSize();
        }
        if (textInfo != null)
        {
            textInfo.text = data.info;
        }
        if (textTitle != null)
        {
            textTitle.text = data.title;
        }
    }

    public class Data
    {
        public Sprite icon;
        public string info;
        public string title;
        public bool setIconNativeSize;

        /// <summary>
        /// setIconNativeSize defaults to true, so the image is resized to the sprite's own size
        /// unless the caller passes false.
        /// </summary>
        public Data(Sprite icon, string info, string title, bool setIconNativeSize = true)
        {
            this.icon = icon;
            this.info = info;
            this.title = title;
            this.setIconNativeSize =setIconNativeSize;
        }

    }
    public override void Hide()
    {
        
    }
    public override void Show()
    {
        
    }
}
