/*
 * Loads scenes by name, first spawning a loading-screen object from ManagerGame.Instance so it
 * shows while Application.LoadLevel switches scenes. Menu-side scenes get one loading object and
 * other scenes get the in-game one.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class Levels
{
    public static string Menu { get { return "MainMenu"; } }
    public static string Modify { get { return "ModifyMain"; } }
    public static string FirstOpen { get { return "FirstOpen"; } }
}
public class ApplicationManager : MonoBehaviour {

    public static void LoadLevel(string level)
    {
        // Free, NameSelect and the three Levels scenes count as menu scenes. Any other name takes
        // the else branch and gets the in-game loading object.
        if (level=="Free" || level=="NameSelect" || level == Levels.FirstOpen || level == Levels.Menu || level == Levels.Modify)
        {
            Instantiate(ManagerGame.Instance.GetLoadingObject);
        }
        else
        {
            Instantiate(ManagerGame.Instance.GetInGameLoadingObject);
        }

        Application.LoadLevel(level);
    }
    public static void LoadLevel(string level, bool b)
    {
        Instantiate(ManagerGame.Instance.GetLoadingObject);

        Application.LoadLevel(level);
    }
    public static void Share()
    {
    }
    public static void Rate()
    {
    }
}
