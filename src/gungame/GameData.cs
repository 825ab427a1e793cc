/*
 * Owns the persisted stores: the constructor runs Init on all, then Load, then resets them on a
 * new day and records today; MyGame calls AutoSave each frame, and currency changes reach
 * listeners through onCurrencyChanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace gungame
{
	public class GameData
	{
		private StoreTimeData storeTimeData;

		private List<StoreData> storeDataList = new List<StoreData>();

		public Action onCurrencyChanged;

		public GameData()
		{

			storeDataList.Add(storeTimeData= new StoreTimeData("TimeData"));

			foreach (StoreData storeData in storeDataList)
			{
				storeData.Init();
			}

			foreach (StoreData storeData in storeDataList)
			{
				storeData.Load();
			}


			// Init first gives defaults that Load can overwrite; IsNewDay compares against the
			// loaded lastDay, and UpdateLastDay then stamps today so later checks return false.
			if (IsNewDay())
			{
				foreach (StoreData storeData in storeDataList)
				{
					storeData.ResetNewDay();
				}
			}
			UpdateLastDay();
		}

		public void NotifyCurrencyChanged()
		{
			if (onCurrencyChanged != null)
			{
				onCurrencyChanged();
			}
		}

		public void AutoSave()
		{
			foreach (StoreData storeData in storeDataList)
			{
				storeData.AutoSave();
			}
		}

		public bool IsNewDay()
		{
			return storeTimeData.IsNewDay();
		}

		public void UpdateLastDay()
		{
			storeTimeData.UpdateLastDay();
		}
	}











}
