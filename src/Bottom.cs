/*
 * Top menu bar handlers that switch which main-menu panel is visible, confirm quitting through a
 * dialog, and apply the saved quality level when the object wakes.
 */
using UnityEngine;

public class Bottom : MonoBehaviour
{
	public GameObject SettingPanel;
    public GameObject ModPanel;
    public GameObject RaceModeSelect;
    public GameObject GameStart;
    public Canvas Radio;
    public Canvas Global;

    void Awake()
	{
		// Applies the quality value held in UserInterface as soon as this object wakes.
		SettingSelect.Quality ( UserInterface.Quality );
	}

    public void ShowSettings()
    {
        ModPanel.SetActive(false);
        RaceModeSelect.SetActive(false);
        GameStart.SetActive(false);
        SettingPanel.GetComponent<SettingSelect>().Close();
    }

    public void Exit()
	{
        // Both canvases are passed to the dialog, and Application.Quit runs only when the handler
        // below receives Yes.
        MessageBox.Show("Cidden çıkıp gideceksin öylemi ????!!?", "Gitme hep yanımda kal", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, new Canvas[] { Radio, Global });

        MessageBox.OnClick += delegate(object e, DialogResult m)
        {
            if(m == DialogResult.Yes)
            {
                Application.Quit();
            }
        };
	}

	public void Play ()
	{
        RaceModeSelect.SetActive(false);
        GameStart.SetActive(false);
        SettingPanel.SetActive(false);
        // The other panels are hidden first, so pressing Play twice toggles the mode panel off
        // again.
        ModPanel.SetActive(!ModPanel.activeSelf);
	}
}
