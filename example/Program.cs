using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the game's first levels: builds each loaded level's objects as its
/// scene holds them, runs frames and presses what a player presses. Usage: dotnet run -- NAME
/// </summary>
public static class Program
{
    static bool done;
    static string pressLevel;
    static Action press;

    static T Add<T>(string name, Transform parent) where T : Component
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        if (typeof(T) == typeof(Button)) g.AddComponent<Image>();
        return g.AddComponent<T>();
    }

    public static void Main(string[] args)
    {
        string name = args.Length > 0 ? args[0] : "Oyuncu";
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("Level: " + scene.name);
            var root = new GameObject(scene.name);
            root.SetActive(false);
            if (scene.buildIndex == 0)
            {
                var select = root.AddComponent<IconFirstSelect>();
                Add<Text>("Title", root.transform);
                for (int i = 0; i < 4; i++) Add<Button>("Button", Add<Image>("Icon" + i, root.transform).transform);
                select.FieldText = Add<InputField>("Name", null);
                select.ErrorText = Add<Text>("Error", null);
                select.ErrorText.gameObject.SetActive(false);
                root.SetActive(true);
                Press(scene.name, () =>
                {
                    select.FieldText.text = name;
                    select.Login();
                    if (select.ErrorText.gameObject.activeSelf) { Console.WriteLine("The name must have 3 to 10 letters."); done = true; }
                });
            }
            else if (scene.name == Levels.FirstOpen)
            {
                var begin = root.AddComponent<BeginControl>();
                begin.Share = Add<Button>("Share", root.transform);
                begin.StartGame = Add<Button>("Start", root.transform);
                begin.Point = Add<Button>("Rate", root.transform);
                begin.Hate = Add<Button>("DontShow", root.transform);
                root.SetActive(true);
                Press(scene.name, begin.StartGame.onClick.Invoke);
            }
            else if (scene.name == Levels.Menu)
            {
                root.tag = "Altin";
                Add<Image>("Icon", root.transform);
                var money = Add<Text>("Money", root.transform);
                root.AddComponent<AltinViewer>();
                root.SetActive(true);
                Engine.Frame();
                Console.WriteLine("Player: " + UserInterface.Username + ", money: " + money.text);
                done = true;
            }
        };
        Application.LoadLevel(0);
        for (int frame = 0; frame < 100 && !done; frame++)
        {
            string level = pressLevel;
            Action action = press;
            press = null;
            Engine.Frame();
            // A player presses once the level is shown, unless its scripts moved on at once.
            if (action != null && Application.loadedLevelName == level) action();
        }
    }

    static void Press(string level, Action action)
    {
        pressLevel = level;
        press = action;
    }
}
