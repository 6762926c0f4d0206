/*
 * Level-select panel. Each child button is one park level. Clicking one highlights it, stores its
 * zero-based index and shows Play and Modify only if it has at most four children. Play loads the
 * park directly. Modify stores the park name in LoadLevelString and opens the modify scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelController : MonoBehaviour {
    public static string LoadLevelString;
    public Button PlayButton,ModifyButton;
    /// <summary>
    /// Holds the zero-based index of the clicked level button. Play and Modify add one before
    /// building the scene name, so index 0 loads "Park1".
    /// </summary>
    public static int SelectedLevel = 0;

    private void OnEnable()
    {
        // Listeners are set anew on every enable, so reopening the panel stacks no handlers.
        PlayButton.onClick.RemoveAllListeners();
        ModifyButton.onClick.RemoveAllListeners();
        PlayButton.onClick.AddListener(() => {
            SelectedLevel++;
            ApplicationManager.LoadLevel("Park"+SelectedLevel, false);
            });
        ModifyButton.onClick.AddListener(() => {
            SelectedLevel++;
            LoadLevelString = "Park"+SelectedLevel;
            ApplicationManager.LoadLevel(Levels.Modify);
        });
        // For each level N with a saved "ParkN" key, destroys child index 4 of that level button.
        // Its click handler then sees four or fewer children and enables Play and Modify.
        for (int i = 0; i < ParkFinishing.MaxLevel; i++)
        {
            if (PlayerPrefs.HasKey("Park" + (i + 1)))
            {
                if (transform.GetChild(i).childCount > 4)
                {
                    Destroy(transform.GetChild(i).GetChild(4).gameObject);
                }
            }
        }
        int k = 0;
        foreach (Transform t in transform)
        {
            // The index is copied per button so each lambda stores its own level index.
            int z = k++;

            Button transButton = t.GetComponent<Button>();
            transButton.onClick.RemoveAllListeners();
            transButton.onClick.AddListener(() =>
            {
                // Resets every button to white before marking the clicked one red, so only one
                // level looks selected.
                foreach (Transform t2 in transform)
                {
                    t2.GetComponent<Image>().color = Color.white;
                }
                transButton.GetComponent<Image>().color = Color.red;
                if (transButton.transform.childCount <= 4)
                {
                    PlayButton.gameObject.SetActive(true);
                    ModifyButton.gameObject.SetActive(true);
                }

                else
                {
                    PlayButton.gameObject.SetActive(false);
                    ModifyButton.gameObject.SetActive(false);
                }


                SelectedLevel = z;

            });



        }
    }

}
