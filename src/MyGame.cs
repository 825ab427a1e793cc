/*
 * Bootstraps the game in Awake by loading the GameDB asset into static fields and building the
 * data and manager objects, then lets each LateUpdate save the stores.
 */
using UnityEngine;
using gungame;

public class MyGame : MonoBehaviour
{

	public static GameDB GameDB;

	public static GameData data;
	public static CurrencyData currency;
	public static GunData gun;

	public static UIManager uiManager;

	public static SoundManager soundManager;

	private bool pause = false;//	是否暂停

	void Awake()
	{
		// StrData.init reads MyGame.GameDB.strTable, so it must run after Create has loaded the
		// asset.
		Create();
		StrData.init();
	}

	void OnApplicationPause(bool isPause)
	{
	}

	void OnApplicationFocus(bool isFocus)
	{
	}

	private void Create()
	{
		GameDB = Resources.Load("AssetsBundle/Data", typeof(GameDB)) as GameDB;

		gun = new GunData();
		currency = new CurrencyData();
		
		uiManager = UIManager.Instance;

		soundManager = new SoundManager();

		data = new GameData();

		uiManager.init();

		Debug.Log("Init Finished");
	}



	void LateUpdate()
	{
		if (data != null)
			data.AutoSave();
	}

}
