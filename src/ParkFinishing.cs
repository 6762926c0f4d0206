/*
 * When the end-of-level panel is enabled, it reads how full the star images are to decide a star
 * count and coin reward. Next pays that reward, advances LevelController.SelectedLevel, saves the
 * next park as unlocked in PlayerPrefs and loads it. After MaxLevel it returns to the menu
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkFinishing : MonoBehaviour {

	public int Level;
	public Button NextStage, RestartStage;
	public static int MaxLevel = 12;
	public GameObject Star3, Star2, Star1,ThisStar3,ThisStar2,ThisStar1;
	public Text price;
	public int getPrice;
	public int getStar;

	void SetPrice(int i){
		price.text = "+" + i;
		getPrice = i;
	}

	void OnEnable () {
		Level = LevelController.SelectedLevel;
		// Under 0.01 counts as empty: with Star3 and Star2 empty the result is 1 star and +4, with
		// only Star3 empty it is 2 and +7, and otherwise it is 3 and +15.
		if (Star3.GetComponent<Image> ().fillAmount < 0.01f) {
			if(Star2.GetComponent<Image> ().fillAmount < 0.01f) {
				SetPrice(4);
				ThisStar3.SetActive(false);
				ThisStar2.SetActive(false);
				getStar = 1;
			} else {
				getStar = 2;
				SetPrice (7);
				ThisStar3.SetActive(false);
			}
		}
		else {
			getStar = 3;
			SetPrice(15);
		}
		RestartStage.onClick.AddListener (Restart);
		NextStage.onClick.AddListener (Next);
	}

	public void Restart () {
		ApplicationManager.LoadLevel(Application.loadedLevelName,true);
	}

	public void Next () {
		// The reward is paid only when a next level exists; for example, level 11 goes on to
		// Park12, while level 12 goes to the menu with no reward.
		if (LevelController.SelectedLevel + 1 <= MaxLevel) {
			UserInterface.Money += getPrice;
			UserInterface.StarCount += getStar;
			// Level 0 is treated as 1 before the increment, so it loads Park2.
			if (LevelController.SelectedLevel == 0) {
				LevelController.SelectedLevel = 1;
			}
			LevelController.SelectedLevel+=1;
			PlayerPrefs.SetInt("Park"+LevelController.SelectedLevel,1);
			ApplicationManager.LoadLevel("Park"+LevelController.SelectedLevel,true);
		} else {
			ApplicationManager.LoadLevel (Levels.Menu, true);
		}
	}
}
