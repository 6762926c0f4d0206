/*
 * Pre-game panel that shows the chosen mode's picture and, for races, a description taken from
 * RaceModeselect's static level list at its stored level and race-type index. Its start buttons
 * detach the menu listeners before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStart : MonoBehaviour
{

    public Sprite acrobacySprite;
    public Sprite parkSprite;

    public Image GameSprite;
    public Text GameDesc;

	void OnEnable ()
	{
        if(SettingSelect.GameMode == GameMode.Race)
        {
            GameSprite.sprite = RaceModeselect.raceModeSprite;
            // StaticLevels and StaticLevelIndex are filled by RaceModeselect, so that panel must
            // have run before race mode is shown here.
            GameDesc.text     = RaceModeselect.StaticLevels[RaceModeselect.StaticLevelIndex].RaceTypes[UserInterface.RaceMode].Desct;
        }
        else if (SettingSelect.GameMode == GameMode.Park)
        {
            GameSprite.sprite = parkSprite;
        }
        else if(SettingSelect.GameMode == GameMode.Acrobacy)
        {
            GameSprite.sprite = acrobacySprite;
        }

    }

    public void StartModify()
    {
        GameObject.FindWithTag("Altin").GetComponent<AltinViewer>().RemoveChanged();
        // LoadedLevel unsubscribes the menu from UserInterface.OnIconChanged before the scene
        // changes.
        GameObject.Find("Icons").transform.GetChild(0).GetComponent<MenuManager>().LoadedLevel();
        ApplicationManager.LoadLevel(Levels.Modify);
    }

    public void StartGame()
    {
        GameObject.FindWithTag("Altin").GetComponent<AltinViewer>().RemoveChanged();
        GameObject.Find("Icons").transform.GetChild(0).GetComponent<MenuManager>().LoadedLevel();

        if(SettingSelect.GameMode == GameMode.Race)
        {
            // Only race mode loads a scene here; in park and acrobacy this method loads nothing.
            ApplicationManager.LoadLevel(RaceModeselect.StaticLevels[RaceModeselect.StaticLevelIndex].RaceTypes[UserInterface.RaceMode].LevelName);
        }

          
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            gameObject.SetActive(false);
    }
}
