/*
 * Gun catalogue from GameDB plus ownership and purchase: Buy marks the gun owned, uploads the
 * player info, and only in the success callback deducts the price and notifies the registered
 * update listener. The used gun id is kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using NetEngine;

namespace gungame
{
	public class GunData
	{
		const string USED_ID = "UsedGun";

		private List<DBGun> dbGuns;

		DBGun currentGun;

		System.Action<DBGun> onUpdate;

		public GunData()
		{
			dbGuns = MyGame.GameDB.DBGus;
		}

		public bool IsGunOwned(GunID id)
		{
			if (GameDebug.Instance.UNLOCK_GUNS)
			{
				return true;
			}

			return PlayerManager.Instance.SelfInfo.d_userData.guns[id];
		}

		public void Buy(DBGun gun)
		{
			// currentGun is kept for the upload callback, which charges its price and passes it to
			// onUpdate.
			currentGun = gun;
			int curCurrency = MyGame.currency.GetCurrency(CurrencyID.COIN);
			int price = gun.price;
			// A price equal to the balance passes, so 500 coins buy a gun priced 500 and leave 0.
			if (curCurrency >= price)
			{
				PlayerManager.Instance.SelfInfo.d_userData.guns[gun.id] = true;
				UpdateGuns();
			}
			else
			{
				MyGame.uiManager.ShowMessage(StrData.GetStr(STR.INSUFFICIENT_GOLD));
			}
		}

		private void UpdateGuns()
		{
			Messager.Instance.UpdatePlayerInfo(PlayerManager.Instance.SelfInfo, OnUpdateGunsSuccess, null);
		}

		private void OnUpdateGunsSuccess(string s)
		{
			MyGame.currency.ConsumeCurrency(CurrencyID.COIN, currentGun.price);

			OnUpdate();
		}

		public void SetOnUpdateEvent(System.Action<DBGun> callback)
		{
			onUpdate = callback;
		}

		public void OnUpdate()
		{
			if (onUpdate != null)
			{
				onUpdate(currentGun);
			}
		}

		/// <summary>
		/// 设置使用中的枪械ID
		/// </summary>
		/// <param name="id">Identifier.</param>
		public void SetUsedID(GunID id)
		{
            Debug.Log("SetUsedID: " + id + "  " + (int)id);
			PlayerPrefs.SetInt(USED_ID, (int)id);
		}

		public int GetUsedID()
		{
			// Returns 0 when no gun id has been set.
			return PlayerPrefs.GetInt(USED_ID);
		}

		/// <summary>
		/// 获得枪械数据,for UI
		/// </summary>
		/// <returns>The guns.</returns>
		public List<DBGun> GetGuns()
		{
			return dbGuns;
		}

	}


}
