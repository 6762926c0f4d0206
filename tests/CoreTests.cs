/*
 * Checks game rules through the GameTest helpers: the money label, coin pickup, buying from a
 * panel, the engine shop, the ClampValue and FormatTime extensions, the message box, loading
 * screens with the ManagerGame singleton, and exiting. Each test builds objects with Scene, Obj
 * and Add, advances with Frames and presses with Click. It then asserts on UserInterface.Money,
 * PlayerPrefs, active and enabled flags, and Application's level and play state. Several tests
 * rely on Money reading 100 before any change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 6, 7, 20, 21, 23's rules and job 3's Exit.</summary>
public class CoreTests : GameTest
{
    [Fact]
    public void MoneyLabelFollowsChangesUntilRemoved()
    {
        var text = Add<Text>();
        var viewer = Scene<AltinViewer>(v => v.moneyText = text);
        Frames();
        Assert.Equal("100", text.text);
        UserInterface.Money = 250;
        Assert.Equal("250", text.text);
        // After RemoveChanged the label stays at 250 when Money becomes 10, which shows the viewer
        // no longer listens.
        viewer.RemoveChanged();
        UserInterface.Money = 10;
        Assert.Equal("250", text.text);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void CoinPaysThreeOnceWhenThePlayerIsNear(int seed, bool kept)
    {
        var player = Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(5, 0, 0);
        // The seed fixes the random draw: with seed 0 the coin survives its first frame, and with
        // seed 1 it is already gone before the player comes near, as kept records.
        Random.InitState(seed);
        // 44100 samples at 44100 Hz make AudioClip.length 1 second, and Advance stops a source
        // only once its time reaches that length.
        var clip = AudioClip.Create("altin", 44100, 1, 44100, false);
        var coin = Scene<AltinKazan>(c => { c.Distance = 2; c.gameObject.AddComponent<AudioSource>().clip = clip; });
        Frames();
        Assert.Equal(kept, (bool)coin);
        Assert.Equal(100, UserInterface.Money);
        player.transform.position = new Vector3(1, 0, 0);
        // Two frames inside Distance 2 still pay 3 only once (100 to 103), and afterwards the coin
        // object is gone in both cases, so any source still playing the clip lives on another
        // object.
        Frames(2);
        Assert.Equal(kept ? 103 : 100, UserInterface.Money);
        Assert.False(coin);
        Assert.Equal(kept, Object.FindObjectsOfType<AudioSource>().Any(s => s.isPlaying && s.clip == clip));
    }

    [Fact]
    public void BuyPanelBuysOnceWithEnoughMoney()
    {
        var panel = Scene<BuyPanel>(b => { b.Key = 7; b.Price = 150; b.gameObject.AddComponent<Button>(); });
        Frames();
        // Price 150 is above the starting 100, so the first click changes nothing. With 200 the
        // buy leaves 50, saves key "7" and removes the panel after a frame.
        Click(panel);
        Assert.Equal(100, UserInterface.Money);
        Assert.False(PlayerPrefs.HasKey("7"));
        UserInterface.Money = 200;
        Click(panel);
        Frames();
        Assert.Equal(50, UserInterface.Money);
        Assert.True(PlayerPrefs.HasKey("7"));
        Assert.False(panel);
    }

    [Fact]
    public void EnginesGoFromBuyToUseToInUse()
    {
        var shop = Scene<CarEnginneer>(e =>
        {
            for (int i = 0; i < 2; i++)
            {
                // Each of the two items gets eight children: child 3 is the price Text and the
                // rest are Buttons.
                var item = Obj("e" + i, e);
                for (int j = 0; j < 8; j++)
                    if (j == 3) Add<Text>("price", item.transform); else Add<Button>("c" + j, item.transform);
            }
        });
        UserInterface.Money = 1000;
        Frames();
        var p = shop.ListOfButtonPackage;
        Assert.Equal("600", shop.transform.GetChild(1).GetChild(3).GetComponent<Text>().text);
        Click(p[0].Buy);
        Click(p[1].Buy);
        // Starting from 1000, buying both engines leaves 100. The second costs the 600 shown, so
        // the first costs 300.
        Assert.Equal(100, UserInterface.Money);
        Assert.True(p[0].IsUsing.gameObject.activeSelf);
        Assert.True(p[1].Use.gameObject.activeSelf);
        // Using the second engine moves IsUsing to it and puts the first back on Use.
        Click(p[1].Use);
        Assert.True(p[1].IsUsing.gameObject.activeSelf && p[0].Use.gameObject.activeSelf);
        Assert.False(p[1].Buy.gameObject.activeSelf || p[1].Use.gameObject.activeSelf);
    }

    [Fact]
    public void ClampValueWrapsAndFormatTimeFormats()
    {
        // ClampValue wraps instead of clamping: -1 below the range gives 3, and 4 above it gives
        // 0.
        Assert.Equal(3, (-1).ClampValue(0, 3));
        Assert.Equal(0, 4.ClampValue(0, 3));
        Assert.Equal(2, 2.ClampValue(0, 3));
        // 75.25 seconds give minutes 01, seconds 15 and the fraction cut to the given digits. Zero
        // with the fraction gives 00:00:00, and a negative time gives 00:00.
        Assert.Equal("01:15.25", 75.25f.FormatTime(true, 2));
        Assert.Equal("01:15", 75.25f.FormatTime(false, 2));
        Assert.Equal("01:15.2", 75.25f.FormatTime(true, 1));
        Assert.Equal("00:00:00", 0f.FormatTime(true, 2));
        Assert.Equal("00:00", (-3f).FormatTime(false, 2));
    }

    [Fact]
    public void DialogAsksAndCallsTheOneHandler()
    {
        var hidden = Add<Canvas>("Global");
        var kept = Add<Canvas>("Radio");
        // While the dialog shows, only the canvases listed in the last argument and the box's own
        // canvas stay enabled.
        MessageBox.Show("Emin misin?", "Soru", MessageBoxButtons.YesNo, MessageBoxIcon.Question, new[] { kept });
        var box = Object.FindObjectOfType<MessageBoxInitializer>();
        Assert.True(box.MB_YesObject.activeSelf && box.MB_NoObject.activeSelf);
        Assert.False(box.MB_OKObject.activeSelf || box.MB_CancelObject.activeSelf);
        Assert.Equal("Evet", box.MB_Yes.text);
        Assert.Equal("Hayır", box.MB_No.text);
        Assert.Equal(MessageBox.Setting.MessageStyle.Header.Question, box.Header.color);
        Assert.Equal("Soru", box.HeaderText.text);
        Assert.False(hidden.enabled);
        Assert.True(kept.enabled && box.GetComponent<Canvas>().enabled);
        DialogResult? first = null, second = null;
        MessageBox.OnClick += (o, r) => first = r;
        // With two handlers added, only the later one sees the Yes result. After a frame the
        // hidden canvas is back on and the box is gone.
        MessageBox.OnClick += (o, r) => second = r;
        Click(box.MB_YesObject.transform);
        Frames();
        Assert.Null(first);
        Assert.Equal(DialogResult.Yes, second);
        Assert.True(hidden.enabled);
        Assert.False(box);
    }

    [Fact]
    public void LoadingScreensFollowTheLevelKind()
    {
        // The loading screen object exists before any frame runs, but the level name changes only
        // after Frames.
        ApplicationManager.LoadLevel("MainMenu");
        Assert.NotNull(GameObject.Find("Loading(Clone)"));
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        ApplicationManager.LoadLevel("Park1");
        Assert.NotNull(GameObject.Find("LoadingInGame(Clone)"));
        var first = ManagerGame.Instance;
        // A ManagerGame added later is not kept: one remains, and Instance is still the earlier
        // one.
        Scene<ManagerGame>();
        Assert.Single(Object.FindObjectsOfType<ManagerGame>());
        Assert.Same(first, ManagerGame.Instance);
    }

    [Fact]
    public void ExitQuitsOnYesOnly()
    {
        var bottom = Scene<Bottom>(b => { b.Radio = Add<Canvas>(); b.Global = Add<Canvas>(); });
        bottom.Exit();
        // No leaves the game playing, while Yes quits at once without another frame.
        Click(Object.FindObjectOfType<MessageBoxInitializer>().MB_NoObject.transform);
        Frames();
        Assert.True(Application.isPlaying);
        bottom.Exit();
        Click(Object.FindObjectOfType<MessageBoxInitializer>().MB_YesObject.transform);
        Assert.False(Application.isPlaying);
    }
}
