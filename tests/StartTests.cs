/*
 * Tests the name-and-icon screen and the splash screen by building each screen with the GameTest
 * helpers, running frames and clicking. After a first pass, each test resets the engine and
 * rebuilds the screen, checking that saved preferences now send it straight to the next level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 and 2: the name and icon screen and the splash screen.</summary>
public class StartTests : GameTest
{
    IconFirstSelect NameScreen()
    {
        return Scene<IconFirstSelect>(s =>
        {
            Add<Text>("Title", s);
            // Title is child 0, so the icon images are children 1 to 3, each with a button as its
            // only child.
            for (int i = 0; i < 3; i++) Add<Button>("b", Add<Image>("Icon" + i, s));
            s.FieldText = Add<InputField>();
            s.ErrorText = Add<Text>();
            s.ErrorText.gameObject.SetActive(false);
        });
    }

    [Fact]
    public void NameScreenPicksAnIconAndChecksTheName()
    {
        var screen = NameScreen();
        Frames();
        // Clicks the button under Icon2, which should set IconIndex to 2.
        Click(screen.transform.GetChild(3).GetChild(0));
        Assert.Equal(2, UserInterface.IconIndex);
        // Only the selected icon turns green; the other two stay grey.
        Assert.Equal(new[] { Color.grey, Color.grey, Color.green }, Enumerable.Range(1, 3).Select(i => screen.transform.GetChild(i).GetComponent<Image>().color));
        screen.FieldText.text = "Al";
        // A two-letter name is rejected: the error text shows and no level loads.
        screen.Login();
        Frames();
        Assert.True(screen.ErrorText.gameObject.activeSelf);
        Assert.Equal("", Application.loadedLevelName);
        screen.FieldText.text = "Ahmet";
        screen.Login();
        Frames();
        Assert.Equal("Ahmet", PlayerPrefs.GetString("Username"));
        Assert.Equal("FirstOpen", Application.loadedLevelName);

        // The saved name from the first pass makes the rebuilt screen load FirstOpen without a
        // login.
        Engine.Reset();
        NameScreen();
        Frames();
        Assert.Equal("FirstOpen", Application.loadedLevelName);
        UserInterface.IconIndex = 1;

        var sprites = new[] { new Sprite(), new Sprite(), new Sprite() };
        var icon = Add<SpriteRenderer>();
        // MenuManager should give each icon renderer the sprite at IconIndex, here sprites[1].
        Scene<MenuManager>(m => { m.IconSelect = Add<IconSelect>(); m.IconSelect.sprites = sprites; m.Icons = new[] { icon }; });
        Frames();
        Assert.Same(sprites[1], icon.sprite);
    }

    BeginControl Splash()
    {
        return Scene<BeginControl>(b =>
        {
            b.Share = Add<Button>();
            b.StartGame = Add<Button>();
            b.Point = Add<Button>();
            b.Hate = Add<Button>();
        });
    }

    [Fact]
    public void SplashAppliesQualityOpensPagesAndStarts()
    {
        UserInterface.Quality = 2;
        var urls = new List<string>();
        // OpenURL calls are observed through log messages.
        Application.logMessageReceived += (text, trace, type) => urls.Add(text);
        var splash = Splash();
        // A stored quality of 2 is expected to become quality level 4.
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Click(splash.Share);
        Click(splash.Point);
        Assert.Equal(2, urls.Count(u => u.StartsWith("OpenURL https://")));
        Click(splash.Hate);
        Engine.Press(KeyCode.A);
        Frames();
        // Hate stores ShowUp as 0 and greys its button.
        Assert.Equal(0, PlayerPrefs.GetInt("ShowUp", 1));
        Assert.Equal(new Color(150f / 255f, 150f / 255f, 150f / 255f, 1), splash.Hate.image.color);
        Click(splash.StartGame);
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // With ShowUp at 0, the rebuilt splash goes straight to MainMenu.
        Engine.Reset();
        Splash();
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
