/*
 * Leaves the vehicle-modify screen, either back to the menu or into a scene chosen from the static
 * SettingSelect.GameMode, with Park, Acrobacy and race each resolving the scene name differently.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuModify : MonoBehaviour
{
	public GameObject LoadingBar;


	public void ReturnTheMenu()
	{
		ApplicationManager.LoadLevel(Levels.Menu);
	}

	private string beginGame;

	public void BeginGame()
	{
		if (SettingSelect.GameMode == GameMode.Park)
		{
			// A name set earlier wins; otherwise SelectedLevel builds it, e.g. level 3 gives
			// "Park3".
			if (string.IsNullOrEmpty(LevelController.LoadLevelString))
			{
				LevelController.LoadLevelString = "Park" + LevelController.SelectedLevel;
			}
			ApplicationManager.LoadLevel(LevelController.LoadLevelString, false);
		}
		else if (SettingSelect.GameMode == GameMode.Acrobacy)
		{
			ApplicationManager.LoadLevel("Koy", false);
		}
		else
		{
			// Race scenes come from the selected level's race variant at index
			// UserInterface.RaceMode.
			beginGame =
				RaceModeselect.StaticLevels[RaceModeselect.StaticLevelIndex]
					.RaceTypes[UserInterface.RaceMode].LevelName;
			ApplicationManager.LoadLevel(beginGame);
		}
	}
}
