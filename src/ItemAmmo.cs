/*
 * Shows the gun's remaining ammo against the magazine size. InitValue stores the maximum and draws
 * it. Init subscribes UpdateText to the gun controller's ammo-decrease callback, so each shot
 * redraws the label as count/max.
 */
using DG.Tweening;
using gungame;
using UnityEngine;
using UnityEngine.UI;

public class ItemAmmo : IScreen
{
    private Text textCount;
    private int value;

    public override void Init(GameObject item)
    {
        textCount = item.getComponent<Text>("Text_Value");
        PlayManager.Instance.GetGunController().SetOnMinusAmmo(UpdateText);
    }
    public override void InitValue(object aData)
    {
        Data data = (Data)aData;
        value = data.value;
        UpdateText(value);
    }
    public void UpdateText(int count)
    {
        // At five rounds or fewer the count turns red and the label pulses: it scales to 3, then
        // to 0.5 after 0.1 s, then back to 1 after 0.2 s, each step lasting 0.1 s.
        if (count <= 5)
        {
            textCount.text = "<color=#FF0000FF>" + count + "</color><color=#FFFFFFFF>/" + value+ "</color>";
            transform.DOScale(3, 0.1f);
            transform.DOScale(0.5f, 0.1f).SetDelay(0.1f);
            transform.DOScale(1, 0.1f).SetDelay(0.2f);
        }
        else
        {
            textCount.text = "<color=#00FF00FF>" + count + "</color><color=#FFFFFFFF>/" + value + "</color>";
        }
    }
    public class Data
    {
        public int value;
        public Data(int value)
        {
            this.value = value;
        }

    }
    public override void Hide()
    {

    }
    public override void Show()
    {

    }
}
