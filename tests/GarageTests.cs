/*
 * Exercises park level selection, the park run (parking end, star timer and finishing panel) and
 * the garage. The garage parts cover camera moves between menus, the special modify panel,
 * starting a game per mode, car colours and the part menus. Each test wires components by hand
 * through the GameTest helpers and drives them with Click, Frames and Engine.Press. It then checks
 * active flags, image and material colours, PlayerPrefs keys and Application.loadedLevelName.
 * Choices such as Park1 or ColorOfSkin are saved in PlayerPrefs, and objects created later read
 * them back when they start or are re-enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 10 to 14: park levels, the park run and the garage.</summary>
public class GarageTests : GameTest
{
    /// <summary>
    /// Builds a LevelController with Play and Modify buttons and twelve level buttons, each holding
    /// five plain children so the test can count them after setup.
    /// </summary>
    static LevelController Levels()
    {
        return Scene<LevelController>(l =>
        {
            l.PlayButton = Add<Button>();
            l.ModifyButton = Add<Button>();
            foreach (var level in Buttons(l, 12))
                for (int i = 0; i < 5; i++) Obj("c", level);
        });
    }

    [Fact]
    public void SavedParksUnlockAndLoad()
    {
        PlayerPrefs.SetInt("Park1", 1);
        PlayerPrefs.SetInt("Park2", 1);
        var levels = Levels();
        Frames();
        // With Park1 and Park2 saved, the first two level buttons end with 4 children and the
        // third keeps all 5.
        Assert.Equal(new[] { 4, 4, 5 }, Enumerable.Range(0, 3).Select(i => levels.transform.GetChild(i).childCount));
        // Selecting the third level shows neither Play nor Modify, while selecting the second
        // colours it red, leaves the others white and shows both.
        Click(levels.transform.GetChild(2));
        Assert.False(levels.PlayButton.gameObject.activeSelf || levels.ModifyButton.gameObject.activeSelf);
        Click(levels.transform.GetChild(1));
        Assert.Equal(Color.red, levels.transform.GetChild(1).GetComponent<Image>().color);
        Assert.Equal(Color.white, levels.transform.GetChild(2).GetComponent<Image>().color);
        Assert.True(levels.PlayButton.gameObject.activeSelf && levels.ModifyButton.gameObject.activeSelf);
        // Turning the controller off and on keeps the selection, since Play then loads Park2.
        levels.gameObject.SetActive(false);
        levels.gameObject.SetActive(true);
        Click(levels.PlayButton);
        Frames();
        Assert.Equal("Park2", Application.loadedLevelName);
        levels = Levels();
        Click(levels.transform.GetChild(1));
        // Modify stores the chosen level in LoadLevelString and loads ModifyMain instead.
        Click(levels.ModifyButton);
        Frames();
        Assert.Equal("Park2", LevelController.LoadLevelString);
        Assert.Equal("ModifyMain", Application.loadedLevelName);
    }

    [Fact]
    public void ParkRunEndsDrainsStarsAndPays()
    {
        var player = Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(10, 0, 0);
        // At x = 10 the player is too far for Distance 3, so two frames leave the panel hidden. At
        // x = 2 the panel shows and the Controller object is switched off.
        var end = Scene<ParkingEnd>(p => { p.Distance = 3; p.Controller = Obj(); p.PanelObject = Obj(); p.PanelObject.SetActive(false); });
        Frames(2);
        Assert.False(end.PanelObject.activeSelf);
        player.transform.position = new Vector3(2, 0, 0);
        Frames();
        Assert.True(end.PanelObject.activeSelf && !end.Controller.activeSelf);

        var time = Scene<TimeController>(t => { t.Star1 = Add<Image>(); t.Star2 = Add<Image>(); t.Star3 = Add<Image>(); });
        // Steps of 40, 25 and 20 add up to 40, 65 and 85: Star3 is empty by 40, Star2 by 65 and
        // Star1 by 85, while each earlier star is still full.
        Frames(1, 40);
        Assert.Equal(new[] { 1f, 1f, 0f }, new[] { time.Star1.fillAmount, time.Star2.fillAmount, time.Star3.fillAmount });
        Frames(1, 25);
        Assert.Equal(0, time.Star2.fillAmount);
        Assert.Equal(1, time.Star1.fillAmount);
        Frames(1, 20);
        Assert.Equal(0, time.Star1.fillAmount);

        // finish builds a finishing panel whose Star2 and Star3 images carry the given fill, 1 for
        // a full result and 0 for a single star.
        Func<float, ParkFinishing> finish = star3 => Scene<ParkFinishing>(f =>
        {
            f.NextStage = Add<Button>(); f.RestartStage = Add<Button>(); f.price = Add<Text>();
            f.Star1 = Add<Image>().gameObject; f.Star2 = Add<Image>().gameObject; f.Star3 = Add<Image>().gameObject;
            f.Star2.GetComponent<Image>().fillAmount = f.Star3.GetComponent<Image>().fillAmount = star3;
            f.ThisStar1 = Obj(); f.ThisStar2 = Obj(); f.ThisStar3 = Obj();
        });
        LevelController.SelectedLevel = 1;
        // From level 1 with three full stars, NextStage pays 15 (100 to 115), sets StarCount to 3,
        // saves Park2 and loads it.
        Click(finish(1).NextStage);
        Assert.Equal(new[] { 115, 3 }, new[] { UserInterface.Money, UserInterface.StarCount });
        Assert.True(PlayerPrefs.HasKey("Park2"));
        Frames();
        Assert.Equal("Park2", Application.loadedLevelName);
        // With Star2 and Star3 empty, the shown reward is +4.
        Assert.Equal("+4", finish(0).price.text);
        // At MaxLevel, NextStage goes to MainMenu and pays nothing, so money stays at 115.
        LevelController.SelectedLevel = ParkFinishing.MaxLevel;
        Click(finish(1).NextStage);
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(115, UserInterface.Money);
        Click(finish(1).RestartStage);
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);

        player = Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(3, 0, 0);
        Scene<NextLevel>(n => n.nextLevel = "Park3");
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // x = 3 does not trigger NextLevel, but x = 2.9 loads Park3.
        player.transform.position = new Vector3(2.9f, 0, 0);
        Frames();
        Assert.Equal("Park3", Application.loadedLevelName);
    }

    [Fact]
    public void GarageMenusOpenMoveTheCameraAndBegin()
    {
        var camera = Scene<CameraMovement>(c =>
        {
            c.CanvasObject = Obj(); c.OtherObject = Obj();
            // There are eleven movements, so Index wraps over 0 to 10. Only movement 1's camera
            // sits away from the origin, at x = 100.
            for (int i = 0; i < 11; i++) c.Movements.Add(new CameraMovementObject { Camera = Obj(), Target = Obj() });
            c.Movements[1].Camera.transform.position = new Vector3(100, 0, 0);
        }, "Camera");
        var manager = Scene<ModifyManager>(m =>
        {
            for (int i = 0; i < 10; i++) Obj("p" + i, m);
            m.BasikObject = Obj(); m.BasikObject.transform.position = new Vector3(0, -1, 0);
            m.OrjObject = Obj(); m.NormalButton = Add<Button>(); m.BasikButton = Add<Button>();
            m.ReturnTheList = Obj(); m.CanvasObject = Obj(); m.Basla = Obj(); m.MenuyeDon = Obj();
        }, "Canvas");
        var menu = Scene<ModifyMenuManager>(m => Buttons(m, 9));
        Frames();
        Assert.True(manager.AllObject[0].activeSelf);
        // Menu button 0 opens part panel 1 and selects camera movement 1.
        Click(menu.transform.GetChild(0));
        Assert.True(manager.AllObject[1].activeSelf && !manager.AllObject[0].activeSelf);
        Assert.Equal(1, camera.Index);
        Frames(1, 0.1f);
        // A 0.1 step moves the camera 30 of the 100 units toward movement 1, and menu button 8
        // then leaves Index at 1.
        Assert.Equal(30, camera.transform.position.x, 3);
        Click(menu.transform.GetChild(8));
        Assert.Equal(1, camera.Index);
        // Escape goes back to panel 0 with panel 9 off.
        Engine.Press(KeyCode.Escape);
        Frames();
        Assert.True(manager.AllObject[0].activeSelf && !manager.AllObject[9].activeSelf);
        // BasikButton moves OrjObject to BasikObject's y of -1 and sets its own red channel to
        // 19/255. NormalButton brings OrjObject back to 0.
        Click(manager.BasikButton);
        Assert.Equal(-1, manager.OrjObject.transform.position.y);
        Assert.Equal(19 / 255f, manager.BasikButton.GetComponent<Image>().color.r, 3);
        Click(manager.NormalButton);
        Assert.Equal(0, manager.OrjObject.transform.position.y);
        // Setting Index to 11 wraps to 0, and Previous from 0 wraps to 10.
        camera.Index = 11;
        Assert.Equal(0, camera.Index);
        camera.Previous();
        Assert.Equal(10, camera.Index);

        var special = Scene<PanelSpecialModify>(p =>
        {
            p.MainCanvas = Obj(); p.MenuObject = Obj(); p.BackButton = Add<Button>(); p.movement = camera;
            p.Elements = Enumerable.Range(0, 3).Select(i => new MenuElement { Actived = Obj(), ButtonObject = Add<Button>() }).ToList();
            p.Elements.ForEach(e => e.Actived.SetActive(false));
        });
        special.MainCanvas.SetActive(false);
        Frames();
        // Element 0 shows its Actived object, hides the menu and moves the camera to movement 7.
        Click(special.Elements[0].ButtonObject);
        Assert.True(special.Elements[0].Actived.activeSelf && !special.MenuObject.activeSelf);
        Assert.Equal(7, camera.Index);
        // Back works in two steps. The first goes from the element to the menu, with Index back to
        // 0. The second goes out to MainCanvas and switches this panel off.
        Click(special.BackButton);
        Assert.True(special.MenuObject.activeSelf && !special.Elements[0].Actived.activeSelf);
        Assert.Equal(0, camera.Index);
        Click(special.BackButton);
        Assert.True(special.MainCanvas.activeSelf && !special.gameObject.activeSelf);

        var sp = new Sprite();
        // After a frame the panel has five children, and the first child of the fifth shows sp.
        var panel = Scene<ModifyPanel>(p => p.sp = sp);
        Frames();
        Assert.Equal(5, panel.transform.childCount);
        Assert.Same(sp, panel.transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite);

        var begin = Scene<MenuModify>();
        // BeginGame picks the level by mode. Park with no LoadLevelString uses SelectedLevel 3 for
        // Park3, Acrobacy loads Koy, and Race takes RaceTypes[RaceMode] of the static level, here
        // Sahil.
        SettingSelect.GameMode = GameMode.Park;
        LevelController.LoadLevelString = null;
        LevelController.SelectedLevel = 3;
        begin.BeginGame();
        Frames();
        Assert.Equal("Park3", Application.loadedLevelName);
        SettingSelect.GameMode = GameMode.Acrobacy;
        begin.BeginGame();
        Frames();
        Assert.Equal("Koy", Application.loadedLevelName);
        SettingSelect.GameMode = GameMode.Race;
        RaceModeselect.StaticLevels = new List<LevelSel> { new LevelSel { RaceTypes = { new RaceType(), new RaceType { LevelName = "Sahil" } } } };
        RaceModeselect.StaticLevelIndex = 0;
        UserInterface.RaceMode = 1;
        begin.BeginGame();
        Frames();
        Assert.Equal("Sahil", Application.loadedLevelName);
        begin.ReturnTheMenu();
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// Makes a MeshRenderer object with the given count of new materials, each starting white as
    /// Material does in the stub.
    /// </summary>
    static GameObject Painted(int materials = 1)
    {
        var r = Add<MeshRenderer>();
        r.materials = Enumerable.Range(0, materials).Select(i => new Material()).ToArray();
        return r.gameObject;
    }

    static Color Paint(GameObject g, int i = 0) { return g.GetComponent<MeshRenderer>().materials[i].color; }

    [Fact]
    public void CarColoursAreSavedAndPainted()
    {
        var mod = Scene<SetMod>(m =>
        {
            m.TamponPower = new[] { Painted(), Painted() }; m.StickerObject = new[] { Obj(), Obj() }; m.MaterialOfSkin = Painted();
            m.AllSpoilerObject = new[] { Painted() }; m.AllKilifObject = new[] { Painted() }; m.AllDireksiyonInObject = new[] { Painted() };
            // The wheel entry paints material 1 of its two, as MaterialOfIndex says.
            m.AllWWhels = new[] { new WheellObj { Obj = new[] { Painted(2) }, MaterialOfIndex = 1 } }; m.Tampon = new[] { Painted() };
        });
        // The last body entry also paints its second material, through Index 1.
        var body = new List<ChangeColorObj> { new ChangeColorObj { Object = Painted() }, new ChangeColorObj { Object = Painted() }, new ChangeColorObj { Object = Painted() }, new ChangeColorObj { Object = Painted(2), Index = 1 } };
        var car = Scene<SetAracRengi>(s => { s.setMod = mod; s.ChangeColor = body; Buttons(s, 6); });
        var glass = Scene<ColorMenu>(c => { c.ColorPanel = Obj(); Buttons(c.ColorPanel, 6); c.Cam = Painted(4); });
        // menu builds a three-button object and lets set add the menu component to it.
        Func<Action<Transform>, Transform> menu = set => { var o = Obj(); Buttons(o, 3); set(o.transform); return o.transform; };
        var skin = menu(t => t.gameObject.AddComponent<CarSkin>().SetModify = mod);
        var wheels = menu(t => t.gameObject.AddComponent<WhellColor>().setMod = mod);
        var bumper = menu(t => t.gameObject.AddComponent<TamponColor>().setMod = mod);
        var steering = menu(t => t.gameObject.AddComponent<SteeringColorSet>().setMod = mod);
        var power = menu(t => t.gameObject.AddComponent<KaputPowerMenu>().setMod = mod);
        var sticker = menu(t => t.gameObject.AddComponent<StickerDoor>().menuModify = mod);
        Frames();
        // ColorMenu starts the glass, Cam's fourth material, as white with alpha 0.2.
        Assert.Equal(new Color(1, 1, 1, 0.2f), Paint(glass.Cam, 3));
        Click(car.transform.GetChild(2));
        Assert.Equal(UserInterface.GetCarColor(2), Paint(body[3].Object, 1));
        UserInterface.SpoilerColorIndex = 4;
        // With SpoilerColorIndex 4, button 5 paints body[2] with colour 5, while body[3]'s second
        // material takes colour 4 instead.
        Click(car.transform.GetChild(6 - 1));
        Assert.Equal(UserInterface.GetCarColor(5), Paint(body[2].Object));
        Assert.Equal(UserInterface.GetCarColor(4), Paint(body[3].Object, 1));
        Click(glass.ColorPanel.transform.GetChild(2));
        // Glass button 2 gives blue with alpha 0.2 and saves 2 under GlassColor.
        Assert.Equal(new Color(0, 0, 1, 0.2f), Paint(glass.Cam, 3));
        Assert.Equal(2, PlayerPrefs.GetInt("GlassColor"));
        // Button 1 of each menu saves 1 and paints the skin, wheel, Tampon and AllKilifObject with
        // car colour 1. The TamponPower and StickerObject lists then show only entry 1.
        foreach (var m in new[] { skin, wheels, bumper, steering, power, sticker }) Click(m.GetChild(1));
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "ColorOfSkin", "WheelsColor", "TamponColor", "SteeringIndex" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal(UserInterface.GetCarColor(1), Paint(mod.MaterialOfSkin));
        Assert.Equal(UserInterface.GetCarColor(1), Paint(mod.AllWWhels[0].Obj[0], 1));
        Assert.Equal(UserInterface.GetCarColor(1), Paint(mod.Tampon[0]));
        Assert.Equal(UserInterface.GetCarColor(1), Paint(mod.AllKilifObject[0]));
        Assert.True(mod.TamponPower[1].activeSelf && !mod.TamponPower[0].activeSelf);
        Assert.True(mod.StickerObject[1].activeSelf && !mod.StickerObject[0].activeSelf);

        UserInterface.CarColor = 7;
        // A new SetMod reads the saved TamponColor 1 for Tampon but paints TamponPower with
        // CarColor 7.
        var again = Scene<SetMod>(m => { m.onlyDireksiyon = true; m.TamponPower = new[] { Painted() }; m.Tampon = new[] { Painted() }; m.AllKilifObject = new[] { Painted() }; });
        var colour = Scene<GetColor>(g => { g.ChangeColor.Add(new ChangeColorObj { Object = Painted() }); g.Cam = Painted(4); });
        Frames();
        Assert.Equal(UserInterface.GetCarColor(1), Paint(again.Tampon[0]));
        Assert.Equal(UserInterface.GetCarColor(7), Paint(again.TamponPower[0]));
        Assert.Equal(UserInterface.GetCarColor(7), Paint(colour.ChangeColor[0].Object));
        // GetColor uses CarColor 7 for the body and the saved glass index 2 as blue, here with
        // alpha 0.1 rather than ColorMenu's 0.2.
        Assert.Equal(new Color(0, 0, 1, 0.1f), Paint(colour.Cam, 3));
    }

    [Theory]
    [InlineData(typeof(WhellMenu), "Whells")]
    [InlineData(typeof(SpoilerMenu), "Spoilers")]
    [InlineData(typeof(DekarasyonMenu), "Dekarasyon")]
    [InlineData(typeof(ExhaustMenu), "Exhaust")]
    [InlineData(typeof(PlakaMenu), "Plaka")]
    [InlineData(typeof(TamponMenu), "Tampon")]
    [InlineData(typeof(YapistirmaMenu), "Yapistirma")]
    public void PartMenuShowsOnlyTheSavedPart(Type type, string key)
    {
        var parts = Enumerable.Range(0, 4).Select(i => Painted()).ToArray();
        var g = Obj();
        // The menu is added to an inactive object and wired before SetActive(true), so the parts
        // are in place when it is turned on. WhellMenu gets one button more than the others.
        g.SetActive(false);
        Buttons(g, type == typeof(WhellMenu) ? 5 : 4);
        var menu = g.AddComponent(type);
        if (menu is WhellMenu) ((WhellMenu)menu).Whells = parts.Select(p => new WheelObject { Wheels = new[] { p } }).ToList();
        else type.GetField("Enableds").SetValue(menu, parts);
        g.SetActive(true);
        // With nothing saved, only part 0 is shown.
        Assert.Equal(new[] { true, false, false, false }, parts.Select(p => p.activeSelf));
        Click(g.transform.GetChild(2));
        Assert.Equal(2, PlayerPrefs.GetInt(key));
        Assert.Equal(new[] { false, false, true, false }, parts.Select(p => p.activeSelf));
        // Turning part 0 on by hand is undone on re-enable, which shows the saved part 2 again.
        g.SetActive(false);
        parts[0].SetActive(true);
        g.SetActive(true);
        Assert.Equal(new[] { false, false, true, false }, parts.Select(p => p.activeSelf));
    }

    [Fact]
    public void SteeringMenuPicksCoverAndWheelAndDropsTheCover()
    {
        var menu = Scene<DireksiyonMenu>(d =>
        {
            Buttons(d, 6);
            d.Kiliflar = new[] { Obj(), Obj(), Obj() };
            d.Direksiyonlar = new[] { Obj(), Obj(), Obj() };
            d.setMod = Add<SetMod>();
        });
        Click(menu.transform.GetChild(1));
        // Child 1 picks Kiliflar[1] and child 5 picks Direksiyonlar[2], saving 1 under Kiliflar
        // and 2 under Direksiyon.
        Click(menu.transform.GetChild(5));
        Assert.Equal(new[] { false, true, false }, menu.Kiliflar.Select(k => k.activeSelf));
        Assert.Equal(new[] { false, false, true }, menu.Direksiyonlar.Select(k => k.activeSelf));
        Assert.Equal(new[] { 1, 2 }, new[] { PlayerPrefs.GetInt("Kiliflar"), PlayerPrefs.GetInt("Direksiyon") });
        // After NoKilif and a re-enable, no entry of Kiliflar is shown, while Direksiyonlar[2]
        // stays.
        menu.NoKilif();
        menu.gameObject.SetActive(false);
        menu.gameObject.SetActive(true);
        Assert.All(menu.Kiliflar, k => Assert.False(k.activeSelf));
        Assert.True(menu.Direksiyonlar[2].activeSelf);
    }
}
