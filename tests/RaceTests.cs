/*
 * Exercises the in-race scripts: radio, driving controls and pause menu, HUD, cameras, finish
 * panels and records, decals, and small screen effects. As in the menu tests, objects are built
 * with Scene so fields are set before wake. Frames are advanced with an explicit delta time, and
 * results are read from component state, UserInterface statics and the loaded level name. Radio,
 * Race, Ui and Timed are shared builders; Ui and Timed set a RaceManager's laps, times and finish
 * flag directly.
 */
using System.Collections.Generic;
using System.Linq;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 15 to 19, 22 and 23's screen effects: radio, race, cameras, decals.</summary>
public class RaceTests : GameTest
{
    /// <summary>
    /// Builds a radio tagged "Radio" with one list row per track, each row holding a Text, and one
    /// clip per track. Each clip is 441000 samples at 44100 Hz, which is 10 s.
    /// </summary>
    static RadioManager Radio(string name, int tracks)
    {
        return Scene<RadioManager>(r =>
        {
            r.gameObject.tag = "Radio";
            r.RadioList = Obj();
            for (int i = 0; i < tracks; i++) Add<Text>("t", Obj("row", r.RadioList));
            r.ThisIcon = Add<Image>();
            r.Radio.RadioText = Add<Text>();
            r.Radio.RadioText.gameObject.AddComponent<RectTransform>();
            r.Radio.RadioStatusText = Add<Text>();
            r.Radio.Musics = Enumerable.Range(0, tracks).Select(i => new Music { Name = "Şarkı " + i, Clip = AudioClip.Create("c" + i, 441000, 1, 44100, false) }).ToList();
        }, name);
    }

    [Fact]
    public void RadioPlaysPausesSkipsAndSurvivesLoads()
    {
        // Objects named PlayPauseIcon and ShowTheList, the second with a RectTransform child, are
        // built before the radio wakes.
        UserInterface.IconIndex = 0;
        Add<IconSelect>("Icons").sprites = new[] { new Sprite() };
        Add<Image>("i", Obj("PlayPauseIcon"));
        var list = Obj("ShowTheList");
        Obj("a", list);
        Obj("b", list).AddComponent<RectTransform>();
        var manager = Radio("Radio", 3);
        var radio = manager.Radio;
        // Two 1-second frames start the first track on the source of the static AudioObject.
        Frames(2, 1);
        var source = RadioManager.AudioObject.GetComponent<AudioSource>();
        Assert.Same(radio.Musics[0].Clip, source.clip);
        Assert.Equal("Şarkı 0", radio.RadioText.text);
        Assert.Equal("Şimdi Çalıyor", radio.RadioStatusText.text);
        // Stop toggles. The first call pauses and shows "Durdu", so the 0.02 s frame does not
        // advance the clip. The second call resumes at 2 s, the two earlier 1-second frames.
        manager.Stop();
        Assert.Equal("Durdu", radio.RadioStatusText.text);
        Frames();
        manager.Stop();
        Assert.Equal(2, source.time, 3);
        Assert.True(source.isPlaying);
        // PreviousTrack from track 0 wraps to the last track, 2, and plays it from 0 even though
        // playback was paused. NextTrack then wraps back to 0.
        manager.Stop();
        manager.PreviousTrack();
        Assert.Equal("Şarkı 2", radio.RadioText.text);
        Assert.True(source.isPlaying && source.time == 0);
        manager.NextTrack();
        Assert.Equal(0, radio.Index);
        // Reversing three rows gives 2, 1, 0, so the middle row still reads "Şarkı 1".
        manager.ReverseList();
        Assert.Equal("Şarkı 1", manager.RadioList.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        // ListClick plays the chosen track and hides the list. Two 10-second frames outlast the
        // 10-second clip, after which the index is expected back at 0.
        manager.ListClick(2);
        Assert.Same(radio.Musics[2].Clip, source.clip);
        Assert.False(manager.RadioList.activeSelf);
        Frames(2, 10);
        Assert.Equal(0, radio.Index);
        // Volume changes reach the source immediately.
        UserInterface.MusicVolume = 0.25f;
        Assert.Equal(0.25f, source.volume);
        // A zero-track radio is built when the next scene loads. Only one object tagged Radio may
        // remain, and the first manager must still be alive; Unity's bool conversion is false for
        // a destroyed object.
        SceneManager.sceneLoaded += (s, m) => Radio("Radio", 0);
        Application.LoadLevel("MainMenu");
        Frames(2);
        Assert.Single(GameObject.FindGameObjectsWithTag("Radio"));
        Assert.True(manager);
    }

    /// <summary>
    /// Builds the race controller with one 1-second random clip. The finish panels and pause menu
    /// start inactive, so tests can see them being turned on.
    /// </summary>
    static GameInController Race(RaceUIMobileSample ui = null)
    {
        return Scene<GameInController>(g =>
        {
            g.gameObject.AddComponent<AudioSource>();
            g.RUMS = ui;
            g.RandomClips = new[] { AudioClip.Create("ses", 44100, 1, 44100, false) };
            g.PanelHassasiyet = Obj(); g.PanelButton = Obj(); g.PanelDireksiyon = Obj(); g.PauseMenu = Obj();
            g.PanelFnish = Obj(); g.PanelTimeFnish = Obj();
            g.PanelFnish.SetActive(false); g.PanelTimeFnish.SetActive(false); g.PauseMenu.SetActive(false);
        });
    }

    [Fact]
    public void DrivingReachesTheCarAndThePauseMenuAsks()
    {
        // Loading "Pist" first gives a known level for the pause-menu checks.
        Application.LoadLevel("Pist");
        Frames();
        // Controller 2 is expected to show the button layout: PanelButton on, PanelHassasiyet off,
        // and only ControllerButton on the brake controller.
        UserInterface.Controller = 2;
        var race = Race();
        var brake = Scene<ControllerEbrake>(c => { c.ControllerAcceleration = Obj(); c.ControllerSteering = Obj(); c.ControllerButton = Obj(); });
        var car = Obj("Car");
        car.tag = "Player";
        var human = car.AddComponent<RGKCar_C2_Human>();
        var mobile = car.AddComponent<RGKCar_C2_MobileRace>();
        Frames(1, 1);
        // Gas, brake and steering calls reach the human controller of the car tagged Player, which
        // existed before the last frame.
        race.GasSet(1);
        race.FrenSet(1);
        race.AccelerationSet(-0.5f);
        Assert.True(human.ThrottlePressed && human.BrakePressed);
        Assert.Equal(-0.5f, human.steerInput);
        Assert.True(race.PanelButton.activeSelf && !race.PanelHassasiyet.activeSelf && brake.ControllerButton.activeSelf && !brake.ControllerAcceleration.activeSelf);
        Frames(1, 1);
        // HandBrake(1) writes to the mobile controller on the same car.
        brake.HandBrake(1);
        Assert.Equal(1, mobile.handbrake);
        // After a 10-second frame the race's audio source is playing.
        Frames(1, 10);
        Assert.True(race.GetComponent<AudioSource>().isPlaying);
        // Escape pauses: time scale drops to 0 and the pause menu opens.
        Engine.Press(KeyCode.Escape);
        Frames();
        Assert.Equal(0, Time.timeScale);
        Assert.True(race.PauseMenu.activeSelf);

        // The canvas tagged Radio is expected to stay enabled while the return-to-menu question is
        // open.
        Add<Canvas>("carCanvas");
        var radio = Add<Canvas>("Radio");
        radio.gameObject.tag = "Radio";
        var pause = Scene<PausePanel>(p => { p.ContinueB = Add<Button>(); p.ReturntheMenuB = Add<Button>(); p.ModifyB = Add<Button>(); p.RestartB = Add<Button>(); });
        Frames();
        Click(pause.ContinueB);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.gameObject.activeSelf);
        // Each answer goes through the message box's buttons. No keeps "Pist", Yes to Modify loads
        // "ModifyMain", Restart reloads the current level, and Yes to return loads "MainMenu".
        Click(pause.ReturntheMenuB);
        Assert.True(radio.enabled);
        Click(Object.FindObjectOfType<MessageBoxInitializer>().MB_NoObject.transform);
        Frames();
        Assert.Equal("Pist", Application.loadedLevelName);
        Click(pause.ModifyB);
        Click(Object.FindObjectOfType<MessageBoxInitializer>().MB_YesObject.transform);
        Frames();
        Assert.Equal("ModifyMain", Application.loadedLevelName);
        Click(pause.RestartB);
        Frames();
        Assert.Equal("ModifyMain", Application.loadedLevelName);
        Click(pause.ReturntheMenuB);
        Click(Object.FindObjectOfType<MessageBoxInitializer>().MB_YesObject.transform);
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// Builds the HUD object with a RaceManager on the same object, whose race type is set before
    /// any frame.
    /// </summary>
    static RaceUIMobileSample Ui(RaceTypeEnum type)
    {
        var ui = Add<RaceUIMobileSample>("_RaceManager");
        ui._RaceManager = ui.gameObject.AddComponent<RaceManager>();
        ui._RaceManager.RaceType = type;
        return ui;
    }

    [Fact]
    public void HudShowsLapPlaceTimeSpeedAndNeedles()
    {
        var ui = Ui(RaceTypeEnum.Circuit);
        ui._RaceManager.RaceActiveLap = 2;
        ui._RaceManager.RaceLaps = 3;
        ui._RaceManager.TimeTotal = 75.25f;
        ui.strPlayerStanding = "1";
        // Four null entries count as four racers, so standing "1" reads "1/4".
        ui.RacerList.AddRange(new RacerDetail[4]);
        ui.PlayerSpeed = 87.6f;
        ui._showRightWindow = true;
        var bar = Scene<HeaderBar>(h => { h.RaceText = Add<Text>(); h.LapText = Add<Text>(); h.KmsText = Add<Text>(); h.TimeText = Add<Text>(); h.LeftPanel = Obj(); h.RightPanel = Obj(); });
        var engine = Add<RGKCar_Engine>();
        engine.SpeedAsKM = 100;
        engine.RPM = 3000;
        var speed = Scene<SpeedController>(s => { s.engine = engine; s.MerkezIzmir = Obj(); });
        var wheel = Add<RGKCar_Wheel>();
        wheel.steering = 1;
        var hand = Scene<HandController>(h => { h.Direksiyon = Obj(); h.Tekerlek = Obj("t", wheel); });
        // Lap 2 of 3 gives "2/3", and 75.25 s gives "01:15" with the fraction dropped. A speed of
        // 87.6 rounds to "88 KM/S".
        Frames();
        Assert.Equal(new[] { "2/3", "1/4", "01:15", "88 KM/S" }, new[] { bar.LapText.text, bar.RaceText.text, bar.TimeText.text, bar.KmsText.text });
        Assert.True(bar.RightPanel.activeSelf && !bar.LeftPanel.activeSelf);
        // Speed 100 and RPM 3000 are expected to put the needles at 80 and -48 degrees. A second
        // frame leaves the RPM needle at -48, and steering 1 turns the wheel to -55.
        Assert.Equal(80, speed.transform.localEulerAngles.z, 3);
        Assert.Equal(-48, speed.MerkezIzmir.transform.localEulerAngles.z, 3);
        Frames(1, 0.04f);
        Assert.Equal(-48, speed.MerkezIzmir.transform.localEulerAngles.z, 3);
        Assert.Equal(-55, hand.Direksiyon.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void CamerasCycleReverseFollowAndIntroRestoresCanvases()
    {
        // Four cameras with listeners; the saved index 2 leaves only the third camera and its
        // listener on after ten frames.
        var cams = Enumerable.Range(0, 4).Select(i => Add<Camera>("cam" + i)).ToArray();
        foreach (var c in cams) c.gameObject.AddComponent<AudioListener>();
        UserInterface.CameraLocalIndex = 2;
        var manager = Scene<CameraManager>();
        Frames(10);
        Assert.Equal(new[] { false, false, true, false }, cams.Select(c => c.enabled && c.GetComponent<AudioListener>().enabled));
        manager.CamClicked();
        manager.CamClicked();
        Assert.Equal(0, manager.Index);
        manager.CamClicked();
        Assert.Equal(2, manager.Index);
        // Two Reverse calls then ReverseUp must leave the saved camera index at 2, the value it
        // started with.
        manager.Reverse();
        manager.Reverse();
        Assert.True(cams[1].enabled);
        manager.ReverseUp();
        Assert.Equal(2, UserInterface.CameraLocalIndex);

        var target = Obj();
        var follow = Scene<BehindCam>(b => b.target = target.transform);
        // 300 frames of 0.05 s, 15 s in all, let the camera settle 10 behind and 5 above a target
        // at the origin. Its pitch is atan(5/10) = 26.565 degrees.
        Frames(300, 0.05f);
        Assert.Equal(-10, follow.transform.position.z, 3);
        Assert.Equal(5, follow.transform.position.y, 3);
        Assert.Equal(26.565f, follow.transform.eulerAngles.x, 2);

        var shown = Add<Canvas>();
        var hidden = Add<Canvas>();
        hidden.gameObject.SetActive(false);
        // While "HavaAtmaModu" plays, the listed canvases are hidden. The skip button restores
        // each canvas to its earlier state, so shown is on and hidden is off, and closes MyCanvas.
        var intro = Scene<AnimationCameraController>(a =>
        {
            a.gameObject.AddComponent<Animator>().Play("HavaAtmaModu");
            a.EnabledCanvas = new[] { shown, hidden };
            a.MyCanvas = Obj();
            a.MyButton = Add<Button>();
        });
        Frames(3);
        Assert.False(shown.gameObject.activeSelf);
        Click(intro.MyButton);
        Assert.True(shown.gameObject.activeSelf && !hidden.gameObject.activeSelf && !intro.MyCanvas.activeSelf);
        // Reactivating the intro hides the canvases again. Reaching the "Son" state restores them
        // and deactivates the intro.
        intro.gameObject.SetActive(true);
        Assert.False(shown.gameObject.activeSelf);
        intro.GetComponent<Animator>().Play("Son");
        Frames();
        Assert.True(shown.gameObject.activeSelf && !intro.gameObject.activeSelf);
    }

    /// <summary>
    /// Builds a finished time-attack race with the given total and its record panel, which must be
    /// active two frames later.
    /// </summary>
    static PanelTimeFnish Timed(float total)
    {
        var ui = Ui(RaceTypeEnum.TimeAttack);
        ui._RaceManager.IsRaceFinished = true;
        ui._RaceManager.TimeTotal = total;
        var record = Race(ui).PanelTimeFnish.AddComponent<PanelTimeFnish>();
        record.RUMS = ui;
        record.RekorText = Add<Text>(); record.NowTimeText = Add<Text>(); record.RekoruGectinmiText = Add<Text>();
        Frames(2);
        Assert.True(record.gameObject.activeSelf);
        return record;
    }

    [Fact]
    public void RaceFinishPaysNamesAndKeepsTheBestTime()
    {
        Application.LoadLevel("Pist");
        Frames();
        UserInterface.Username = "Ahmet";
        var ui = Ui(RaceTypeEnum.Circuit);
        // Standing 2 fills the second line with the username, outlined in yellow, and the third
        // line with one of Names. LegendryTop takes the TwoKey text, and money is expected to
        // reach 115.
        ui.PlayerDetails.RacerStanding = 2;
        var race = Race(ui);
        var finish = race.PanelFnish.AddComponent<PanelFnish>();
        finish.RUMS = ui;
        finish.Names = new List<string> { "Can", "Cem", "Ece" };
        finish.Texts = Enumerable.Range(0, 3).Select(i => { var t = Add<Text>(); t.gameObject.AddComponent<Outline>(); return t; }).ToList();
        finish.LegendryTop = Add<Text>();
        finish.LegendryBottom = Add<Text>();
        // keys.Count is 0 when each entry is built, so every Top is "Top0" until TwoKey's is
        // renamed.
        foreach (var keys in new[] { finish.OnesKey, finish.TwoKey, finish.TreeKey, finish.LastKey }) keys.Add(new LegenderyKey { Top = "Top" + keys.Count, Bot = "Bot" });
        finish.TwoKey[0].Top = "İkinci";
        ui._RaceManager.IsRaceFinished = true;
        Frames(2);
        // A circuit finish opens PanelFnish, disables the HUD and leaves the time panel closed.
        Assert.True(race.PanelFnish.activeSelf && !ui.enabled && !race.PanelTimeFnish.activeSelf);
        Assert.Equal(115, UserInterface.Money);
        Assert.Equal("2.Ahmet", finish.Texts[1].text);
        Assert.Equal(Color.yellow, finish.Texts[1].GetComponent<Outline>().effectColor);
        Assert.Matches(@"^3\.(Can|Cem|Ece)$", finish.Texts[2].text);
        Assert.Equal("İkinci", finish.LegendryTop.text);

        // Against a best of 80, a 75.25 run becomes the new best, shown as "01:15.25" (1 minute
        // 15.25 s) with a "YENİ" message. A 90 run shows "ÖNCE" and keeps 75.25.
        UserInterface.BestUserTime = 80;
        var better = Timed(75.25f);
        Assert.Equal(75.25f, UserInterface.BestUserTime);
        Assert.Equal("01:15.25", better.RekorText.text);
        Assert.StartsWith("YENİ", better.RekoruGectinmiText.text);
        Assert.StartsWith("ÖNCE", Timed(90).RekoruGectinmiText.text);
        Assert.Equal(75.25f, UserInterface.BestUserTime);

        UserInterface.BestUserSpeed = 210;
        // The record writers and the stats panel read the stored bests. The time shows hundredths,
        // and the speed carries "KM/S" on the writer but is bare on the stats panel.
        var best = Scene<RekorWriter>(r => { r.RekorType = RekorType.EnKisaSure; r.StrText = Add<Text>(); });
        var fast = Scene<RekorWriter>(r => { r.RekorType = RekorType.EnYuksekHiz; r.StrText = Add<Text>(); });
        var stats = Scene<MenuIstatislik>(m => { m.EnYuksekToplamHiz = Add<Text>(); m.EnKisaBitirmeSuresi = Add<Text>(); });
        Frames();
        Assert.Equal(new[] { "01:15.25", "210 KM/S", "210", "01:15.25" }, new[] { best.StrText.text, fast.StrText.text, stats.EnYuksekToplamHiz.text, stats.EnKisaBitirmeSuresi.text });

        // Retry reloads "Pist", Modify loads "ModifyMain" and RetunTheMenu loads "MainMenu", each
        // after one frame.
        finish.Retry();
        Frames();
        Assert.Equal("Pist", Application.loadedLevelName);
        finish.Modify();
        Frames();
        Assert.Equal("ModifyMain", Application.loadedLevelName);
        finish.RetunTheMenu();
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void DecalContainersAddTheProjectsRenderers()
    {
        // Each container's add method returns a renderer of its own matching type.
        Assert.IsType<DS_DecalsMeshRenderer>(Scene<DS_Decals>().AddDecalsMeshRenderer());
        Assert.IsType<DS_SkinnedDecalsMeshRenderer>(Scene<DS_SkinnedDecals>().AddSkinnedDecalsMeshRenderer());
    }

    [Fact]
    public void ScreenEffectsAndHelpers()
    {
        // One 3.5 s frame moves the left-going arrow's texture offset to -3.5 and the pop's to
        // 0.125. The grid cell becomes 1000 by 200 on a 1000 by 500 screen, and the Text named
        // SekilliSoz shows one of the two sayings.
        var arrow = Scene<ArrowPanelAnimation>(a => { a.StartAnimation = true; a.ToLeft = true; a.gameObject.AddComponent<MeshRenderer>(); });
        var pop = Scene<Pop>(p => { p.StartAnimation = true; p.gameObject.AddComponent<MeshRenderer>(); });
        Screen.SetResolution(1000, 500, true);
        var grid = Scene<GridLayoutOverload>(g => g.gameObject.AddComponent<GridLayoutGroup>());
        var saying = Add<Text>("SekilliSoz");
        Scene<SekilliSozler>(s => s.Sozler = new List<string> { "Yavaş git", "Hızlı git" });
        Frames(1, 3.5f);
        Assert.Equal(-3.5f, arrow.GetComponent<Renderer>().material.mainTextureOffset.x);
        Assert.Equal(0.125f, pop.GetComponent<Renderer>().material.mainTextureOffset.x);
        Assert.Equal(new Vector2(1000, 200), grid.GetComponent<GridLayoutGroup>().cellSize);
        Assert.Contains(saying.text, new[] { "Yavaş git", "Hızlı git" });

        // Log lines arrive in this order: the URL opening, the Olog chain joined with ",", the
        // child object's line, then the Text's line. The Text's line reports the child just added,
        // so ChildCount is 1.
        var log = new List<string>();
        Application.logMessageReceived += (text, trace, type) => log.Add(text);
        Scene<PrivefenDriftPark>().OnClickButton();
        Olog.Logger("a").Log(1).Finish(",");
        Obj("child", saying).Log();
        saying.Log();
        Assert.StartsWith("OpenURL http", log[0]);
        Assert.Equal("a,1", log[1]);
        Assert.Equal("{Name: SekilliSoz Tag : Untagged ChildCount : 1}", log[3]);
        // global::Nullable converts to bool: true for an instance and false for null.
        Assert.True(new global::Nullable());
        Assert.False((global::Nullable)null);
    }
}
