/*
 * Reads and changes the player's coin total in PlayerManager's user data, uploads the new value
 * through Messager, and on success notifies GameData's currency listeners.
 */
using UnityEngine;
using NetEngine;


namespace gungame
{
	public class CurrencyData
	{
        public CurrencyData()
        {

        }

        public int GetCurrency(CurrencyID id)
        {
			switch (id)
			{
				case CurrencyID.COIN:
					return PlayerManager.Instance.SelfInfo.d_userData.money;
			}

			// Only COIN is tracked; any other id reads as 0 and is neither changed nor uploaded.
			return 0;
        }

		public void AddCurrency(CurrencyID id, int count)
		{
			switch (id)
			{
                case CurrencyID.COIN:
					PlayerManager.Instance.SelfInfo.d_userData.money += count;
                    break;
			}
			UpdateCurrency(id);
		}

		public void ConsumeCurrency(CurrencyID id, int count)
		{
			switch (id)
			{
				case CurrencyID.COIN:
					// No lower bound is checked here; GunData.Buy compares coins to the price
					// before this runs.
					PlayerManager.Instance.SelfInfo.d_userData.money -= count;
					break;
			}
			UpdateCurrency(id);
		}

		private void UpdateCurrency(CurrencyID id)
		{
			switch (id)
			{
				case CurrencyID.COIN:
					// The field name, "money", becomes the upload key, paired with the value as a
					// string.
					var moneyName = MemberInfoGetting.GetMemberName(() => PlayerManager.Instance.SelfInfo.d_userData.money);
					string[] key = { moneyName };
					string[] value = { PlayerManager.Instance.SelfInfo.d_userData.money + "" };
					Messager.Instance.RoleUploadKVChip(key, value, OnCurrencyChanged, null);
					break;
			}
		}

		private void OnCurrencyChanged(string s)
		{
			MyGame.data.NotifyCurrencyChanged();
		}
	}
}
