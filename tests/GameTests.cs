/*
 * Plays the game end to end through Host, as a user would. Each test starts the game with optional
 * debug settings, drives it with text commands (type, click, press, release, tap, wait), and
 * checks what is shown, found by hierarchy path, along with the player record that
 * GameServer.Server keeps. The constructor points GUNGAME_DATA and GUNGAME_SERVER at a new
 * temporary folder, so both the device storage and the server's files start empty, and Dispose
 * deletes that folder. A test may call Start again on the same storage to check what is remembered
 * between runs. Tests run one at a time because the settings, the engine's roots and
 * Time.timeScale are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gungame;
using NetEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, each on fresh storage, played through the example's host as a user plays it.
public class GameTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder under the system
    /// temp path, and Dispose removes it.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "gungame-test-" + Guid.NewGuid().ToString("N"));

    const string MAIN = "Canvas/PanelMain/", GAME = "Canvas/PanelGame/", REGISTER = "Canvas/PopupRegister/";
    const string LIST = MAIN + "Scroll View/Viewport/Content/", COINS = "Canvas/Item_TopBar/Coin/Text_Number";

    /// <summary>
    /// GameServer.Server.Folder and Application.persistentDataPath read these settings on every
    /// access, and PlayerPrefs reloads whenever its file path changes. Setting them here is
    /// therefore enough to give each test empty storage, even after earlier tests in the same
    /// process.
    /// </summary>
    public GameTests()
    {
        Environment.SetEnvironmentVariable("GUNGAME_DATA", dir + "/data");
        Environment.SetEnvironmentVariable("GUNGAME_SERVER", dir + "/server");
    }

    public void Dispose()
    {
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    /// <summary>
    /// Every ': GameDebug' in a view text gets the settings written after it. For example,
    /// Start("NO_SOUND=true") yields ': GameDebug NO_SOUND=true'. The default empty string adds
    /// only a space.
    /// </summary>
    static void Start(string debug = "") => Host.Start(view => view.Replace(": GameDebug", ": GameDebug " + debug));

    /// <summary>
    /// Every command must answer null. Any other answer fails the test at that command.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Assert.Null(Host.Run(command));
    }

    static void Register(string debug = "")
    {
        Start(debug);
        Run("type " + REGISTER + "InputField Alice", "click " + REGISTER + "Button_Start");
    }

    /// <summary>
    /// Gives null when nothing is found at the path, which lets tests assert that an element is
    /// missing as well as read its text.
    /// </summary>
    static string Text(string path) => Host.Find(path)?.GetComponent<Text>().text;

    static bool Shown(string path) => Host.Find(path) != null;

    /// <summary>
    /// Reads the stored record for this device's id straight from the server stub, bypassing what
    /// the game shows.
    /// </summary>
    static PlayerInfo OnServer() => JsonParser.ToObject<PlayerInfo>(GameServer.Server.FindByUserId(NetEngineManager.instance.getImei()));

    /// <summary>
    /// Builds the ammo label the game is expected to show. For example, Ammo("00FF00", 7, 7) gives
    /// "&lt;color=#00FF00FF&gt;7&lt;/color&gt;&lt;color=#FFFFFFFF&gt;/7&lt;/color&gt;": the count
    /// in the given colour and "/max" in white.
    /// </summary>
    static string Ammo(string color, int count, int max) => $"<color=#{color}FF>{count}</color><color=#FFFFFFFF>/{max}</color>";

    [Fact]
    public void StartShowsRegisterOnEmptyStorageAndMainPanelForAKnownDevice()
    {
        Start();
        Assert.Equal("Login", Text(REGISTER + "Text_Title"));
        Assert.False(Shown("Canvas/PanelMain"));

        Run("type " + REGISTER + "InputField Alice", "click " + REGISTER + "Button_Start");
        // Starting again on the same storage must skip registration and show the saved coins.
        Start();
        Assert.False(Shown("Canvas/PopupRegister"));
        Assert.Equal("1000", Text(COINS));
        Assert.False(Shown(MAIN + "Button_AddCoin"));
    }

    [Fact]
    public void RegisterRefusesBadNamesAndCreatesThePlayer()
    {
        Start();
        // An empty name is refused with a message. After 2.1 seconds of waiting the message is
        // gone.
        Run("click " + REGISTER + "Button_Start");
        Assert.Equal("Enter your name", Text("Canvas/PopupMessage/Text"));
        Run("wait 2.1");
        Assert.False(Shown("Canvas/PopupMessage/Text"));
        // A name with a space is refused like an empty one, which matches
        // ToolFunc.ExpressionFilter("a b") being false in HelpersParseAndFormat.
        Run("type " + REGISTER + "InputField a b", "click " + REGISTER + "Button_Start");
        Assert.Equal("Enter your name", Text("Canvas/PopupMessage/Text"));
        Assert.True(Shown("Canvas/PopupRegister"));

        Run("type " + REGISTER + "InputField Alice_1", "click " + REGISTER + "Button_Start");
        Assert.False(Shown("Canvas/PopupRegister"));
        Assert.Equal("1000", Text(COINS));
        Assert.Equal("Best Score: 0", Text("Canvas/Item_TopBar/Text_Score"));
        PlayerInfo player = OnServer();
        Assert.Equal("Alice_1", player.name);
        // A new player owns only the first gun, so gun i maps to i == 0.
        Assert.Equal(Enumerable.Range(0, (int)GunID.Count).Select(i => i == 0), Enumerable.Range(0, (int)GunID.Count).Select(i => player.d_userData.guns[(GunID)i]));
    }

    [Fact]
    public void GunListShowsThePickedGunWithOneToggleOn()
    {
        Register();
        Assert.Equal(new[] { "Nagant M1895", "Beretta M9", "Kar98K", "M16A4", "AKM", "M16A4 Gold", "UMP9", "M249" },
            Enumerable.Range(0, (int)GunID.Count).Select(i => Text(LIST + $"Item_Gun[{i}]/Text_Name")));

        Run("click " + LIST + "Item_Gun[4]/Toggle");
        Assert.Equal("AKM", Text(MAIN + "Name/Text"));
        Assert.Equal("3000", Text(MAIN + "Button_Buy/Text"));
        Assert.False(Shown(MAIN + "Button_Play"));
        Assert.Equal(new[] { "2", "3", "30" }, new[] { "Weight", "FIreRate", "Ammo" }.Select(d => Text(MAIN + $"Data/Item_Gun_Data_{d}/Text_Value")));
        // A weight of 2 shows the first two of the three bar images and hides the third.
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(i => Shown(MAIN + "Data/Item_Gun_Data_Weight/FG/Image_BG_" + i)));
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, (int)GunID.Count).Where(i => Host.Find(LIST + $"Item_Gun[{i}]/Toggle").GetComponent<Toggle>().isOn));
        Assert.True(Shown("ModelManager/AKM"));
        Assert.False(Shown("ModelManager/NagantM1895"));
    }

    [Fact]
    public void BuyNeedsEnoughCoins()
    {
        Register();
        // The last gun costs more than the 1000 starting coins, so the buy fails and the coins
        // stay unchanged.
        Run("click " + LIST + "Item_Gun[7]/Toggle", "click " + MAIN + "Button_Buy");
        Assert.Equal("Insufficient gold", Text("Canvas/PopupMessage/Text"));
        Assert.True(Shown(MAIN + "Button_Buy"));
        Assert.Equal("1000", Text(COINS));

        // The Beretta costs 500, so 1000 drops to 500, and the server must show the same money and
        // the gun as owned.
        Run("click " + LIST + "Item_Gun[1]/Toggle", "click " + MAIN + "Button_Buy");
        Assert.True(Shown(MAIN + "Button_Play"));
        Assert.Equal("500", Text(COINS));
        Assert.Equal(500, OnServer().d_userData.money);
        Assert.True(OnServer().d_userData.guns[GunID.BerettaM9]);
    }

    [Fact]
    public void RewardedVideoGivesTheCoinsItShowsUnlessAdsAreHidden()
    {
        Register();
        Run("click " + MAIN + "Button_Video");
        // Substring(1) drops the leading 'X' of labels such as "X5". InRange accepts both ends, so
        // 1000 to 1499 are all valid rewards.
        int reward = int.Parse(Text("Canvas/PopupGetItem/Info/Item_Base/Text_Info").Substring(1));
        Assert.InRange(reward, 1000, 1499);
        Assert.Equal(1000 + reward + "", Text(COINS));
        Run("click Canvas/PopupGetItem/Info/Button_Accept");
        Assert.False(Shown("Canvas/PopupGetItem"));

        Start("HIDE_UNITY_AD=true");
        Assert.False(Shown(MAIN + "Button_Video"));
    }

    [Fact]
    public void DebugCoinButtonAddsTenThousand()
    {
        Register("MORE_CURRENCIES=true");
        Run("click " + MAIN + "Button_AddCoin");
        Assert.Equal("11000", Text(COINS));
    }

    [Fact]
    public void HoldingFiresTheShownGunAndEachShowChangesTheBackground()
    {
        Register();
        ParticleSystem particle = Host.Find("ModelManager/NagantM1895").GetComponent<Gun>().particle;
        // Holding for one second fires twice. After release, a further second adds no shots.
        Run("press " + MAIN + "BG/Repeat", "wait 1");
        Assert.Equal(2, particle.playCount);
        Run("release " + MAIN + "BG/Repeat", "wait 1");
        Assert.Equal(2, particle.playCount);

        Assert.True(Shown("ModelManager/BGs/BG_0"));
        // Showing the main panel again must swap the visible background from BG_0 to BG_1.
        MyGame.uiManager.ShowPanel(UIConst.PANEL_MAIN);
        Assert.True(Shown("ModelManager/BGs/BG_1"));
        Assert.False(Shown("ModelManager/BGs/BG_0"));
    }

    [Fact]
    public void RoundFollowsTheShotsAndKeepsTheBest()
    {
        Register("PROP_TEST=true propType=Coin");
        Run("click " + MAIN + "Button_Play", "tap");
        // After Play and a tap, the game stays paused until the guide is clicked.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Ammo("00FF00", 7, 7), Text(GAME + "Item_Ammo/Text_Value"));
        // Two taps 0.3 seconds apart fire two shots: 7 becomes 5 and the label turns red.
        Run("click " + GAME + "Button_Guide", "tap", "wait 0.3", "tap");
        Assert.Equal(Ammo("FF0000", 5, 7), Text(GAME + "Item_Ammo/Text_Value"));
        Assert.NotEqual("0", Text(GAME + "Text_Score"));
        // Five more taps use up the remaining five rounds, and the five-second wait lets the round
        // finish.
        for (int i = 0; i < 5; i++)
            Run("wait 0.3", "tap");
        Run("wait 5");

        int score = PlayManager.Instance.GetScore();
        Assert.True(score >= 10);
        Assert.Equal(score + "", Text("Canvas/PopupFinish/Text_Score"));
        Assert.Equal("Best Score: " + score, Text("Canvas/PopupFinish/Text_ScoreMax"));
        int coins = int.Parse(Text(GAME + "Coin/Text_Number"));
        Assert.True(coins > 1000);
        Assert.Equal(score, OnServer().d_userData.score);
        Assert.Equal(coins, OnServer().d_userData.money);

        Run("click Canvas/PopupFinish/Button_Accept");
        Assert.Equal("Best Score: " + score, Text("Canvas/Item_TopBar/Text_Score"));
        Run("click " + MAIN + "Button_Play");
        // The guide shows only in the first round, and each new round starts at a score of 0 with
        // a full gun, so one tap leaves 6 of 7.
        Assert.False(Shown(GAME + "Button_Guide"));
        Assert.Equal("0", Text(GAME + "Text_Score"));
        Run("tap");
        Assert.Equal(Ammo("00FF00", 6, 7), Text(GAME + "Item_Ammo/Text_Value"));
    }

    [Fact]
    public void AmmoPropRefillsTheGun()
    {
        Register("PROP_TEST=true propType=Ammo");
        Run("click " + MAIN + "Button_Play", "click " + GAME + "Button_Guide", "tap", "wait 0.3", "tap");
        Assert.Equal(Ammo("FF0000", 5, 7), Text(GAME + "Item_Ammo/Text_Value"));
        // With the Ammo prop forced, half a second after two shots the gun is back at 7 of 7 and
        // green again.
        Run("wait 0.5");
        Assert.Equal(Ammo("00FF00", 7, 7), Text(GAME + "Item_Ammo/Text_Value"));
    }

    [Fact]
    public void MessagesShowInTurnAndGetItemsPagesToTheNextPanel()
    {
        Register();
        // Messages queue. The first is shown at one second, and by three seconds it has given way
        // to the second.
        MyGame.uiManager.ShowMessage("one");
        MyGame.uiManager.ShowMessage("two");
        Run("wait 1");
        Assert.Equal("one", Text("Canvas/PopupMessage/Text"));
        Run("wait 2");
        Assert.Equal("two", Text("Canvas/PopupMessage/Text"));

        // With the main panel removed, the two items page one at a time, and accepting the last
        // one brings back the panel that was named.
        MyGame.uiManager.removeScreen(Host.Find("Canvas/PanelMain").GetComponent<PanelMain>());
        MyGame.uiManager.ShowGetItems(new List<CommonItemData> { new CommonItemData(CurrencyID.COIN, 5), new CommonItemData(GunID.AKM, 1) }, UIConst.PANEL_MAIN);
        Assert.Equal("X5", Text("Canvas/PopupGetItem/Info/Item_Base/Text_Info"));
        Run("click Canvas/PopupGetItem/Info/Button_Accept");
        Assert.Equal("X1", Text("Canvas/PopupGetItem/Info/Item_Base/Text_Info"));
        Run("click Canvas/PopupGetItem/Info/Button_Accept");
        Assert.False(Shown("Canvas/PopupGetItem"));
        Assert.True(Shown("Canvas/PanelMain"));
    }

    [Fact]
    public void TimeDataIsKeptAndTheUsedGunIsRemembered()
    {
        // On empty storage there is no saved last day, so IsNewDay is true.
        StoreTimeData timeData = new StoreTimeData("TimeData");
        timeData.Load();
        Assert.True(timeData.IsNewDay());

        Register("UNLOCK_GUNS=true");
        Run("click " + LIST + "Item_Gun[7]/Toggle", "click " + MAIN + "Button_Play");
        timeData.Load();
        Assert.Equal(TimeUtil.GetTimeSpanDays(), timeData.GetLastDay());
        Assert.False(timeData.IsNewDay());
        byte[] saved = Archive.Read("TimeData");
        // Writing other bytes and then the saved bytes must give back exactly what was saved,
        // which checks that Archive round-trips its data.
        Archive.Save("TimeData", new byte[100]);
        Archive.Save("TimeData", saved);
        Assert.Equal(saved, Archive.Read("TimeData"));

        Start();
        Assert.Equal("M249", Text(MAIN + "Name/Text"));
        Assert.True(Host.Find(LIST + "Item_Gun[7]/Toggle").GetComponent<Toggle>().isOn);
        // The last gun is remembered after a restart, and the list is scrolled to its bottom,
        // where 0 is the bottom as ScrollRect notes.
        Assert.Equal(0, Host.Find(MAIN + "Scroll View").GetComponent<ScrollRect>().verticalNormalizedPosition);
    }

    [Fact]
    public void SoundsCycleTheSourcesAndDebugSwitchesWork()
    {
        Register("NO_SOUND=true");
        Assert.Equal(0, AudioListener.volume);
        AudioSource bgm = Host.Find("BGM").GetComponent<AudioSource>();
        Assert.Equal(0.8f, bgm.volume);
        foreach (SoundType sound in Enum.GetValues(typeof(SoundType)))
            MyGame.soundManager.playSound(sound);
        // After every sound is played, the Sound object's sources hold four different clips
        // between them.
        Assert.Equal(4, Host.Find("Sound").GetComponents<AudioSource>().Select(s => s.clip.name).Distinct().Count());
        Run("click " + MAIN + "Button_Play");
        // Background music plays at 0.8 in the menu and is lowered to 0.2 in a round.
        Assert.Equal(0.2f, bgm.volume);

        // CLEAR_STORAGE wipes the saved player, so the register popup shows again.
        Start("CLEAR_STORAGE=true");
        Assert.True(Shown("Canvas/PopupRegister"));
    }

    [Fact]
    public void HelpersParseAndFormat()
    {
        Assert.Equal(GunID.AKM, new CommonItemData(ItemType.Gun, "AKM", 1).gunID);
        Assert.Equal(CurrencyID.GEM, new CommonItemData(ItemType.Currency, "GEM", 1).currencyID);
        // 75 seconds gives "1:15" and 5 gives "0:05", so seconds are always padded to two digits.
        Assert.Equal("1:15", ToolFunc.ConvertInt2Time(75));
        Assert.Equal("0:05", ToolFunc.ConvertInt2Time(5));
        Assert.False(ToolFunc.ExpressionFilter("a b"));
        Assert.True(ToolFunc.ExpressionFilter("Alice_1"));
        Assert.Equal("file", ToolFunc.RemoveSuffix("file.png"));
    }
}
