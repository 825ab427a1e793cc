/*
 * Describes an item stack as a type plus a count, filling either the gun id or the currency id and
 * leaving the other at its default; the string constructor parses the id from an enum member name.
 */
using UnityEngine;

public class CommonItemData
{

	public ItemType itemType;
	public int count;
	public GunID gunID;
	public CurrencyID currencyID;

	public CommonItemData(ItemType itemType, string itemID, int count)
	{
		this.itemType = itemType;
		this.count = count;
		switch (itemType)
		{
			case ItemType.Gun:
				// Enum.Parse throws when itemID is not the name of a GunID member.
				this.gunID = (GunID)System.Enum.Parse(typeof(GunID), itemID);
				break;
			case ItemType.Currency:
				this.currencyID = (CurrencyID)System.Enum.Parse(typeof(CurrencyID), itemID);
				break;
		}
	}

	public CommonItemData(GunID gunID, int count)
	{
		this.itemType = ItemType.Gun;
		this.gunID = gunID;
		this.count = count;
	}

	public CommonItemData(CurrencyID currencyID, int count)
	{
		this.itemType = ItemType.Currency;
		this.currencyID = currencyID;
		this.count = count;
	}

	public Sprite GetIcon()
	{
		Sprite sprite = null;
		switch (itemType)
		{
			case ItemType.Currency:
				break;
		}
		return sprite;
	}
}
