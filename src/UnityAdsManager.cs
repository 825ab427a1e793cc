/*
 * Persists across scenes as a static instance that initializes Unity Ads and shows the rewarded
 * video placement; the callback passed to Show runs only when a video plays to the end.
 */
using UnityEngine;
using UnityEngine.Advertisements;
 
public class UnityAdsManager : MonoBehaviour
{
    private string gameID = "YOUR_UNITY_ADS_GAME_ID";
    private const string PLACEMENT_ID = "rewardedVideo";
 
    private static System.Action onWatchFinished;
    private static UnityAdsManager Instance;
 
    private void Awake()
    {
        DontDestroyOnLoad(this);
        Instance = this;
        Init();
    }
 
    //게임 인잇
    private void Init()
    {
        //광고 사용 지원 가능 여부 확인
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameID);
            MyLog("isInitialized: " + Advertisement.isInitialized
                + "  gameID: " + gameID);
        }
    }
 
    //광고 표시
    public static bool CanShow()
    {
        // The HIDE_UNITY_AD debug flag makes this return false without touching the ad SDK.
        if (!gungame.GameDebug.Instance.HIDE_UNITY_AD)
        {
            if (!Advertisement.isInitialized)
            {
                // Retries initialization on each check until the SDK reports itself initialized.
                Instance.Init();//没有初始化,就初始化一下
            }
            return Instance.IsReady();
        }
        return false;
    }

    private bool IsReady()
    {
        MyLog("isReady: rewardedVideo "
                + Advertisement.IsReady(PLACEMENT_ID));
        return Advertisement.IsReady(PLACEMENT_ID);
    }
 
    public static void Show(System.Action onFinished)
    {
        // The callback is stored before the readiness check and replaces any earlier one, so a
        // later Show with no video still overwrites it.
        onWatchFinished = onFinished;
 
        if (Instance.IsReady())
        {
            ShowOptions options = new ShowOptions();
            // HandleShowResult reads the static onWatchFinished, so it sees whichever callback the
            // latest Show stored.
            options.resultCallback = Instance.HandleShowResult;
            Advertisement.Show(options);
        }
        else
        {
            MyLog("No Video");
        }
    }
 
    //동영상 종료후 결과값
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view runs the reward callback; skipped and failed views do nothing
            // beyond the log call.
            case ShowResult.Finished:
                MyLog("The ad was successfully shown.");
                if (onWatchFinished != null)
                {
                    onWatchFinished();
                }
                break;
            case ShowResult.Skipped:
                MyLog("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                MyLog("The ad failed to be shown.");
                break;
        }
    }

    private static void MyLog(string message)
    {
    }

}
