/*
 * Wires up the pause menu's buttons. Continue resumes and hides the panel, and Restart reloads the
 * current scene. Return to Menu and Modify each ask in a yes/no MessageBox before loading the menu
 * or modify scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel : MonoBehaviour
{
    public Button ContinueB;
    public Button ReturntheMenuB;
    public Button ModifyB;
    public Button ShareB;
    public Button RestartB;
    Canvas radio;
    Canvas carCanvas;

    /// <summary>
    /// Needs a scene object named "carCanvas" and the radio kept from the menu (tag "Radio"). Find
    /// returns null otherwise, and GetComponent then throws.
    /// </summary>
    void Start()
    {
        carCanvas = GameObject.Find("carCanvas").GetComponent<Canvas>();
        radio = GameObject.FindWithTag("Radio").GetComponent<Canvas>();

        RestartB.onClick.AddListener(() => {
            // Time.timeScale is global and survives a scene load, so it is set back to 1 before
            // leaving the paused state.
            Time.timeScale = 1;
            // The reload uses the current scene name and goes through ApplicationManager, which
            // shows the in-game loading object unless this is a menu scene.
            ApplicationManager.LoadLevel(Application.loadedLevelName);
        });

        ContinueB.onClick.AddListener(() => {
            Time.timeScale = 1;
            this.gameObject.SetActive(false);
        });

        ReturntheMenuB.onClick.AddListener(()=> {
            MessageBox.Show("Menüye dönmek istediğine eminmisin?",string.Empty,MessageBoxButtons.YesNo, MessageBoxIcon.Question, new Canvas[] { radio, carCanvas});

            MessageBox.OnClick += (s1, d1) => {
                // The scene loads only on Yes; any other result leaves the game paused.
                if (d1 == DialogResult.Yes)
                {
                    Time.timeScale = 1;
                    ApplicationManager.LoadLevel(Levels.Menu);
                }
            };
        });

        ModifyB.onClick.AddListener(() =>
        {
            MessageBox.Show("Modifiye ekranına dönmek istediğine eminmisin?", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, new Canvas[] { radio, carCanvas });

            MessageBox.OnClick += (s1, d1) => {
                if (d1 == DialogResult.Yes)
                {
                    Time.timeScale = 1;
                    ApplicationManager.LoadLevel(Levels.Modify);
                }
            };
        });
    }
  }
