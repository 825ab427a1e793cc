/*
 * Persists the last day count plus two timestamp strings; GameData uses it to detect a new day by
 * comparing the stored day number with the current one.
 */
using System;
using System.IO;
using UnityEngine;

public class StoreTimeData : StoreData
{
	private const int VERSION = 1;

	private int lastDay;

	private string powerUpdateTime;

	private string pkPointUpdateTime;

	public StoreTimeData(string fileName) : base(fileName)
	{

	}


	public override void Init()
	{
		DateTime nowTime = DateTime.Now;
		string nowTimeStr = nowTime.ToString();
		powerUpdateTime = nowTimeStr;
		pkPointUpdateTime = nowTimeStr;
	}

	public override void DoLoad(BinaryReader br)
	{
		int version = br.ReadInt32();
		// Files from this version or an older one load; a higher version throws IOException.
		if (version > VERSION)
		{
			throw new IOException("version not match : " + version + ">" + VERSION);
		}

		// Fields are read in the same order DoSave writes them after the version.
		lastDay = br.ReadInt32();
		powerUpdateTime = br.ReadString();
		pkPointUpdateTime = br.ReadString();
	}

	public override void DoSave(BinaryWriter bw)
	{
		bw.Write(VERSION);
		bw.Write(lastDay);
		bw.Write(powerUpdateTime);
		bw.Write(pkPointUpdateTime);
	}


	public int GetLastDay()
	{
		return lastDay;
	}

	public void UpdateLastDay()
	{
		int nowDay = TimeUtil.GetTimeSpanDays();
		lastDay = nowDay;
		SetDirty();
	}

	public bool IsNewDay()
	{
		int nowDay = TimeUtil.GetTimeSpanDays();
		// With lastDay 19000, any day count of 19001 or more reports a new day.
		return nowDay > lastDay;
	}
}
