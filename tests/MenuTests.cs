/*
 * Drives the menu, settings, shop and bonus scripts the way a player would, then checks what
 * changed. Each test builds its objects with Scene, so fields are set before the script wakes. It
 * then calls public handlers or clicks buttons and advances frames with Frames. Finally it reads
 * panel active flags, UserInterface statics, PlayerPrefs keys and Application.loadedLevelName. A
 * level load asked for by a handler only shows after the next Frames call. Message-box answers are
 * clicked on the MessageBoxInitializer found in the scene after the asking call, and these tests
 * see starting money of 100.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 3, 4, 5, 7 (the mode and map shops), 8 and 9: menus, shop and bonuses.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuPanelsOpenAndClose()
    {
        // Play is a toggle: the first call opens ModPanel and leaves the race picker, start panel
        // and settings closed, and the second call closes ModPanel again.
        var bottom = Scene<Bottom>(b => { b.ModPanel = Obj(); b.RaceModeSelect = Obj(); b.GameStart = Obj(); b.SettingPanel = Obj(); });
        bottom.ModPanel.SetActive(false);
        bottom.Play();
        Assert.True(bottom.ModPanel.activeSelf);
        Assert.False(bottom.RaceModeSelect.activeSelf || bottom.GameStart.activeSelf || bottom.SettingPanel.activeSelf);
        bottom.Play();
        Assert.False(bottom.ModPanel.activeSelf);

        // Each mode handler stores its mode in the static SettingSelect.GameMode. RaceMode hides
        // the selector and opens the race picker, while ParkModu and AkrobasiModu switch between
        // the two sub-panels ActivePark and ActiveKoy.
        var modes = Scene<ModeSelect>(m => { m.RaceModeSelect = Obj(); m.ActivePark = Obj(); m.ActiveKoy = Obj(); });
        modes.RaceMode();
        Assert.Equal(GameMode.Race, SettingSelect.GameMode);
        Assert.True(modes.RaceModeSelect.activeSelf && !modes.gameObject.activeSelf);
        // RaceMode deactivated the selector, so it is turned back on before the next handler is
        // tried.
        modes.gameObject.SetActive(true);
        modes.ParkModu();
        Assert.Equal(GameMode.Park, SettingSelect.GameMode);
        Assert.True(modes.ActivePark.activeSelf && !modes.ActiveKoy.activeSelf && !modes.RaceModeSelect.activeSelf);
        modes.AkrobasiModu();
        Assert.Equal(GameMode.Acrobacy, SettingSelect.GameMode);
        Assert.True(modes.ActiveKoy.activeSelf && !modes.ActivePark.activeSelf);
        modes.gameObject.SetActive(true);
        // A frame runs before and after the Escape press, and the key is expected to close the
        // selector.
        Frames();
        Engine.Press(KeyCode.Escape);
        Frames();
        Assert.False(modes.gameObject.activeSelf);

        var panel = Obj();
        panel.SetActive(false);
        // One shared panel is opened by SoruISareti.PanelOpen, closed by DestroyOnClick.Close,
        // then opened again through BasikKontroller's button.
        Scene<SoruISareti>(s => s.panelOpen = panel).PanelOpen();
        Assert.True(panel.activeSelf);
        Scene<DestroyOnClick>(d => d.gameObj = panel).Close();
        Assert.False(panel.activeSelf);
        var basik = Scene<BasikKontroller>(b => { b.BasikButton = Add<Button>(); b.EnableObject = panel; });
        // A frame passes before the click, and the click is expected to switch EnableObject on.
        Frames();
        Click(basik.BasikButton);
        Assert.True(panel.activeSelf);
    }

    /// <summary>
    /// Each race type uses its name as both display name and level name, with the name plus "!" as
    /// its description, so the start panel's text and the loaded level can be traced back to the
    /// chosen type.
    /// </summary>
    static LevelSel Level(string name, params string[] types)
    {
        return new LevelSel { Name = name, Sprite = new Sprite(), RaceTypes = types.Select(t => new RaceType { Name = t, LevelName = t, Desct = t + "!", Icon = new Sprite() }).ToList() };
    }

    /// <summary>The main menu's money label and icons, which leaving the menu unhooks.</summary>
    static Text MenuLabels()
    {
        // Icon index 0 points at the single sprite given to IconSelect below.
        UserInterface.IconIndex = 0;
        var money = Add<Text>();
        Scene<AltinViewer>(v => v.moneyText = money, "Altin").gameObject.tag = "Altin";
        Scene<MenuManager>(m => { m.IconSelect = Add<IconSelect>(); m.IconSelect.sprites = new[] { new Sprite() }; m.Icons = new SpriteRenderer[0]; }, "m", Obj("Icons"));
        return money;
    }

    [Fact]
    public void RacePickerWrapsAndStartsTheChosenType()
    {
        var money = MenuLabels();
        SettingSelect.GameMode = GameMode.Race;
        var panel = Obj();
        panel.SetActive(false);
        var start = panel.AddComponent<GameStart>();
        start.GameSprite = Add<Image>();
        start.GameDesc = Add<Text>();
        // Two levels are given: "Sahil" with three race types and "Dag" with one. LeftButton from
        // level 0 wraps to the last level, index 1, whose name is shown upper-cased as "DAG".
        var picker = Scene<RaceModeselect>(r =>
        {
            r.LevelImage = Add<Image>(); r.LeftButton = Add<Button>(); r.RightButton = Add<Button>();
            r.PreviousI = Add<Image>(); r.NextI = Add<Image>(); r.EnKisaSurePanel = Obj(); r.EnYuksekHizPanel = Obj();
            r.RaceTypeIconObj = Add<Image>(); r.RaceTypeTextObj = Add<Text>(); r.LevelTypeName = Add<Text>();
            r.GameStart = start.gameObject;
            r.Levels = new List<LevelSel> { Level("Sahil", "Sprint", "TimeAttack", "Circuit"), Level("Dag", "Tepe") };
        });
        Frames();
        // After the first frame, with the first race type chosen, EnYuksekHizPanel is on and
        // EnKisaSurePanel is off.
        Assert.True(picker.EnYuksekHizPanel.activeSelf && !picker.EnKisaSurePanel.activeSelf);
        Click(picker.LeftButton);
        Assert.Equal(1, picker.LevelIndex);
        Assert.Equal("DAG", picker.LevelTypeName.text);
        // Dag has only one type, so NextRaceType stays at index 0 and the next-arrow image is
        // hidden.
        picker.NextRaceType();
        Frames();
        Assert.Equal(0, picker.Index);
        Assert.False(picker.NextI.gameObject.activeSelf);
        // RightButton from level 1 wraps back to level 0, whose first type is "Sprint".
        Click(picker.RightButton);
        Assert.Equal(0, picker.LevelIndex);
        Assert.Equal("Sprint", picker.RaceTypeTextObj.text);
        // PreviousRaceType from 0 wraps to 2, the last of three types. Two NextRaceType calls then
        // go 2 → 0 → 1, landing on "TimeAttack", and this swaps the two record panels over.
        picker.PreviousRaceType();
        Assert.Equal(2, picker.Index);
        picker.NextRaceType();
        picker.NextRaceType();
        Assert.Equal("TimeAttack", picker.RaceTypeTextObj.text);
        Assert.True(picker.EnKisaSurePanel.activeSelf && !picker.EnYuksekHizPanel.activeSelf);
        // Next hands the chosen type to GameStart: the picker closes, and the start panel opens
        // with that type's description "TimeAttack!" and its icon.
        picker.Next();
        Assert.True(start.gameObject.activeSelf && !picker.gameObject.activeSelf);
        Assert.Equal("TimeAttack!", start.GameDesc.text);
        Assert.Same(picker.Levels[0].RaceTypes[1].Icon, start.GameSprite.sprite);
        // After StartGame the money label no longer follows UserInterface.Money, so setting money
        // to 5 leaves "100" shown. The level named after the type loads on the next frame.
        start.StartGame();
        UserInterface.Money = 5;
        Assert.Equal("100", money.text);
        Frames();
        Assert.Equal("TimeAttack", Application.loadedLevelName);
        // The labels are built again before StartModify, which loads "ModifyMain".
        MenuLabels();
        start.StartModify();
        Frames();
        Assert.Equal("ModifyMain", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsChangeAndResetAll()
    {
        var sprites = new[] { new Sprite(), new Sprite() };
        UserInterface.IconIndex = 0;
        Add<IconSelect>("Icons").sprites = sprites;
        var nameSelect = Obj();
        Obj("Label", nameSelect);
        Add<InputField>("Field", nameSelect);
        // The settings script gets three left-panel choices (each with two children), three
        // graphics toggles, three panels, and the name-entry object whose second child holds the
        // input field.
        var settings = Scene<SettingSelect>(s =>
        {
            s.ImageIcon = Add<Image>(); s.NameText = Add<Text>(); s.WarningText = Add<Text>(); s.MusicSlider = Add<Slider>();
            s.LeftPanel = Obj(); s.GraphicsSetting = Obj(); s.NameSelect = nameSelect; s.CharacterSound = Add<Toggle>();
            for (int i = 0; i < 3; i++)
            {
                var choice = Add<Image>("c", s.LeftPanel.transform);
                Obj("a", choice); Obj("mark", choice);
                Add<Toggle>("q", s.GraphicsSetting.transform);
            }
            s.BTN_Profil = Add<Button>(); s.BTN_GraphicSound = Add<Button>(); s.BTN_Controller = Add<Button>(); s.BTN_ResetAll = Add<Button>();
            s.Panels = new[] { Obj(), Obj(), Obj() };
            s.Radio = Add<Canvas>(); s.Global = Add<Canvas>();
        });
        Frames();
        // The graphics-and-sound button shows only the second of the three panels.
        Click(settings.BTN_GraphicSound);
        Assert.Equal(new[] { false, true, false }, settings.Panels.Select(p => p.activeSelf));
        // Click_OnChangedName reads the field under NameSelect's second child and writes the name
        // both to NameText and to UserInterface.Username.
        nameSelect.transform.GetChild(1).GetComponent<InputField>().text = "Veli";
        settings.Click_OnChangedName();
        Assert.Equal("Veli", settings.NameText.text);
        Assert.Equal("Veli", UserInterface.Username);
        // Changing the static icon index updates the settings image at once, picking sprites[1]
        // from the IconSelect named "Icons". The slider and toggle below reach UserInterface right
        // away too.
        UserInterface.IconIndex = 1;
        Assert.Same(sprites[1], settings.ImageIcon.sprite);
        settings.MusicSlider.value = 0.3f;
        Assert.Equal(0.3f, UserInterface.MusicVolume);
        settings.CharacterSound.isOn = false;
        Assert.False(UserInterface.CharacterSound);
        // Controller(2) colours the third choice yellow and the other choices black.
        settings.Controller(2);
        Assert.Equal(Color.yellow, settings.LeftPanel.transform.GetChild(2).GetComponent<Image>().color);
        Assert.Equal(Color.black, settings.LeftPanel.transform.GetChild(0).GetComponent<Image>().color);
        // Quality(2) stores 2 in UserInterface.Quality, and the engine's quality level is expected
        // to become 4.
        SettingSelect.Quality(2);
        Assert.Equal(2, UserInterface.Quality);
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        // ShowSettings toggles: the first call closes the settings object along with the other
        // panels, and the second call reopens it.
        var bottom = Scene<Bottom>(b => { b.ModPanel = Obj(); b.RaceModeSelect = Obj(); b.GameStart = Obj(); b.SettingPanel = settings.gameObject; });
        bottom.ShowSettings();
        Assert.False(settings.gameObject.activeSelf || bottom.ModPanel.activeSelf || bottom.GameStart.activeSelf);
        bottom.ShowSettings();
        // A copy of the settings object exists for one frame and is destroyed before the reset is
        // tried.
        var earlier = Object.Instantiate(settings.gameObject);
        Frames();
        Object.Destroy(earlier);

        // Answering No keeps the saved name. Answering Yes removes the "Username" key at once and
        // reloads level 0 on the next frame.
        settings.Click_ResetAll();
        Click(Object.FindObjectOfType<MessageBoxInitializer>().MB_NoObject.transform);
        Frames();
        Assert.Equal("Veli", UserInterface.Username);
        settings.Click_ResetAll();
        Click(Object.FindObjectOfType<MessageBoxInitializer>().MB_YesObject.transform);
        Assert.False(PlayerPrefs.HasKey("Username"));
        Frames();
        Assert.Equal(0, Application.loadedLevel);
        // Setting the icon after the reload must not throw, since an exception would fail the
        // test.
        UserInterface.IconIndex = 1;
    }

    [Fact]
    public void MapAndModeShopsBuyOnceWithEnoughMoney()
    {
        // The map shop is priced at 500. Buying with the starting 100 opens NoMoneyMan and leaves
        // money unchanged; with 600 the buy takes 500, leaving 100, and saves the PanelGaming0
        // key.
        var map = Scene<PanelGaming>(p =>
        {
            p.BuyButton = Add<Button>(); p.OpenButton = Add<Button>(); p.Modfy = Add<Button>(); p.NoMoneyCloseMan = Add<Button>();
            p.BackButton = Add<Button>(); p.PriceIcon = Add<Image>(); p.PriceText = Add<Text>(); p.NoMoneyMan = Obj(); p.BackPanel = Obj();
            p.priceOne = 500;
        });
        map.NoMoneyMan.SetActive(false);
        Click(map.BuyButton);
        Assert.True(map.NoMoneyMan.activeSelf);
        Assert.Equal(100, UserInterface.Money);
        UserInterface.Money = 600;
        Click(map.BuyButton);
        Assert.Equal(100, UserInterface.Money);
        Assert.True(PlayerPrefs.HasKey("PanelGaming0"));
        // Turning the object off and on is expected to show Modfy in place of the buy button and
        // price, based on the saved key.
        map.gameObject.SetActive(false);
        map.gameObject.SetActive(true);
        Assert.True(map.Modfy.gameObject.activeSelf && !map.BuyButton.gameObject.activeSelf && !map.PriceText.gameObject.activeSelf);

        // The mode shop is priced at 300. With 100 it opens ErrorPanel; with 400 it takes 300,
        // leaving 100, and swaps to the bought panel.
        var park = Scene<ParkingPanel>(p =>
        {
            p.Buy = Add<Button>(); p.LikeOnFacebook = Add<Button>(); p.NotMoney = Add<Button>(); p.Close = Add<Button>();
            p.IfISbuyPanel = Obj(); p.IfIsNotBuyPanel = Obj(); p.ErrorPanel = Obj(); p.Panel = Obj();
            p.priceText = Add<Text>(); p.priceIcon = Add<Image>(); p.price = 300;
        });
        park.ErrorPanel.SetActive(false);
        park.IfISbuyPanel.SetActive(false);
        Click(park.Buy);
        Assert.True(park.ErrorPanel.activeSelf);
        UserInterface.Money = 400;
        Click(park.Buy);
        Assert.Equal(100, UserInterface.Money);
        Assert.True(park.IfISbuyPanel.activeSelf && !park.Buy.gameObject.activeSelf && !park.IfIsNotBuyPanel.activeSelf);
        // Opening the page is seen as exactly one log message.
        var urls = new List<string>();
        Application.logMessageReceived += (text, trace, type) => urls.Add(text);
        Click(park.LikeOnFacebook);
        Assert.Single(urls);

        // OpenButton spawns exactly one loading-screen clone and loads "Koy" on the next frame,
        // while Modfy loads "ModifyMain".
        Click(map.OpenButton);
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "LoadingInGame(Clone)");
        Frames();
        Assert.Equal("Koy", Application.loadedLevelName);
        Click(map.Modfy);
        Frames();
        Assert.Equal("ModifyMain", Application.loadedLevelName);
    }

    [Fact]
    public void FreeCoinsPayOnceAndCodesOncePerCode()
    {
        // Both bonus panels share one "Interstitial" object, and a clone of it is expected after
        // the ad button.
        var ad = Obj("Interstitial");
        PanelSoruIsareti Bonus() => Scene<PanelSoruIsareti>(p => { p.BTNShare = Add<Button>(); p.BTNOpenAds = Add<Button>(); p.BTNLike = Add<Button>(); p.FullInterst = ad; });
        var bonus = Bonus();
        Frames();
        // Each button is clicked twice but pays only once: 100 + 140 = 240. A PlayerPrefs key
        // holding today's date in "yyyy,M,d" form is set.
        foreach (var b in new[] { bonus.BTNShare, bonus.BTNOpenAds, bonus.BTNLike, bonus.BTNShare, bonus.BTNOpenAds, bonus.BTNLike }) Click(b);
        Assert.Equal(240, UserInterface.Money);
        Assert.True(PlayerPrefs.HasKey(System.DateTime.Now.ToString("yyyy,M,d")));
        Assert.NotNull(GameObject.Find("Interstitial(Clone)"));
        // A new panel built on the same day pays nothing more.
        var later = Bonus();
        Frames();
        foreach (var b in new[] { later.BTNShare, later.BTNOpenAds, later.BTNLike }) Click(b);
        Assert.Equal(240, UserInterface.Money);

        // "1234" gives the invalid-number message and an empty field changes nothing. "4766" adds
        // 100 (240 → 340), closes the panel and opens Win. The same code a second time is refused
        // with a "Daha önce" message.
        var codes = Scene<YukluAltinPanel>(p => { p.num = Add<InputField>(); p.Win = Obj(); p.errorText = Add<Text>(); });
        codes.num.text = "1234";
        codes.Buy();
        Assert.Equal("Geçersiz numara..", codes.errorText.text);
        codes.errorText.text = "";
        codes.num.text = "";
        codes.Buy();
        Assert.Equal("", codes.errorText.text);
        codes.num.text = "4766";
        codes.Buy();
        Assert.Equal(340, UserInterface.Money);
        Assert.True(codes.Win.activeSelf && !codes.gameObject.activeSelf);
        codes.num.text = "4766";
        codes.Buy();
        Assert.Equal(340, UserInterface.Money);
        Assert.StartsWith("Daha önce", codes.errorText.text);
    }

    /// <summary>
    /// Seed 18 leads to the ad being shown and seed 0 does not. In both cases advertising is
    /// initialised within two frames, and showing is detected through the log line.
    /// </summary>
    [Theory]
    [InlineData(18, true)]
    [InlineData(0, false)]
    public void InterstitialShowsOnTwoOfFifteenStarts(int seed, bool shown)
    {
        var log = new List<string>();
        Application.logMessageReceived += (text, trace, type) => log.Add(text);
        Random.InitState(seed);
        Scene<UnityADS_InterstitialObject>();
        Frames(2);
        Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
        Assert.Equal(shown, log.Contains("Advertisement shown"));
    }
}
