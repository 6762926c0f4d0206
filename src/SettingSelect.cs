/*
 * Serves the settings panel and declares the race and mode types that the level loader reads.
 * SettingSelect writes every change straight to the static UserInterface values and, in Start,
 * fills its controls from those same values. Tab buttons swap between the entries of Panels, and
 * controller and quality choices update both the stored value and the UI or engine. Reset asks for
 * confirmation through MessageBox, clears the saved data and reloads scene 0.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One race variant of a level; MenuModify loads LevelName when in race mode.
/// </summary>
[Serializable]
public class RaceType
{
	public string Name;
	public Sprite Icon;
	public string Desct;
	public string LevelName;
}

public enum GameMode
{
	Race, Park, Acrobacy
}

public class SettingSelect : MonoBehaviour
{
	/// <summary>
	/// Static, so it survives scene loads; MenuModify reads it to pick the scene.
	/// </summary>
	public static GameMode GameMode;

	public GameObject IconSelect;
	public Image ImageIcon;
	public InputField Name;
	public Text WarningText;
	public Text NameText;
	public Slider MusicSlider;
	public GameObject LeftPanel;
	public GameObject GraphicsSetting;
	public GameObject GameStart;
	public Canvas Radio;
	public Canvas Global;
	public Button BTN_Profil;
	public Button BTN_GraphicSound;
	public Button BTN_Controller;
	public Button BTN_ResetAll;
	public GameObject[] Panels;
	public Toggle CharacterSound;
	public GameObject NameSelect;

	public void Click_ChangeName()
	{
		NameSelect.SetActive(true);
		NameSelect.transform.GetChild(1).GetComponent<InputField>().text = UserInterface.Username;
	}

	public void Click_IconChange()
	{
		IconSelect.SetActive(true);
	}

	public void OnMusicChanged(float f)
	{
		UserInterface.MusicVolume = f;
	}

	/// <summary>
	/// Hides every panel first, so an out-of-range y leaves all of them hidden before it throws.
	/// </summary>
	public void ShowPanel(int y)
	{
		Panels.ToList().ForEach(t => t.SetActive(false));
		Panels[y].SetActive(true);
	}


	/// <summary>
	/// Tabs map to Panels 0 profile, 1 graphics/sound and 2 controller; the active tab's button is
	/// black and the other two are white.
	/// </summary>
	public void Click_Profile()
	{
		ShowPanel(0);
		BTN_Profil.GetComponent<Image>().color = Color.black;
		BTN_GraphicSound.GetComponent<Image>().color = Color.white;
		BTN_Controller.GetComponent<Image>().color = Color.white;
	}

	public void Click_GraphicsSound()
	{
		ShowPanel(1);
		BTN_Profil.GetComponent<Image>().color = Color.white;
		BTN_GraphicSound.GetComponent<Image>().color = Color.black;
		BTN_Controller.GetComponent<Image>().color = Color.white;
	}

	public void Click_Controller()
	{
		ShowPanel(2);
		BTN_Profil.GetComponent<Image>().color = Color.white;
		BTN_GraphicSound.GetComponent<Image>().color = Color.white;
		BTN_Controller.GetComponent<Image>().color = Color.black;
	}

	/// <summary>
	/// Reads the same second child of NameSelect that Click_ChangeName filled.
	/// </summary>
	public void Click_OnChangedName()
	{
		UserInterface.Username = NameSelect.transform.GetChild(1).GetComponent<InputField>().text;
		NameSelect.SetActive(false);
		NameText.text = UserInterface.Username;
	}

	void Start()
	{
		CharacterSound.isOn = UserInterface.CharacterSound;
		CharacterSound.onValueChanged.AddListener((b) =>
		{
			UserInterface.CharacterSound = b;
		});
		UserInterface.OnIconChanged += UserInterface_OnIconChanged;
		// Called once by hand so that the current icon shows before any change event fires.
		UserInterface_OnIconChanged();
		Controller(UserInterface.Controller);
		Click_Profile();
		BTN_Profil.onClick.AddListener(Click_Profile);
		BTN_GraphicSound.onClick.AddListener(Click_GraphicsSound);
		BTN_Controller.onClick.AddListener(Click_Controller);
		BTN_ResetAll.onClick.AddListener(Click_ResetAll);
		MusicSlider.onValueChanged.AddListener(OnMusicChanged);
		// Set after the listener is attached, so the listener writes the same volume back to
		// UserInterface.
		MusicSlider.value = UserInterface.MusicVolume;
		// The stored Quality doubles as the child index of the graphics toggles.
		GraphicsSetting.transform.GetChild(UserInterface.Quality).GetComponent<Toggle>().isOn = true;
		NameText.text = UserInterface.Username;
		WarningText.enabled = false;
	}

	private void UserInterface_OnIconChanged()
	{
		// Looks up the object named "Icons" on every change rather than caching it.
		ImageIcon.sprite =
			GameObject.Find("Icons").GetComponent<IconSelect>().sprites[UserInterface.IconIndex];
	}

	public void Click_ResetAll()
	{
		MessageBox.Show("Bütün kayıtlı ne var ne yok herşey gidecek emin misin?",
			 "Bak siliyorum hepsini",
			 MessageBoxButtons.YesNo,
			 MessageBoxIcon.Information,
			 new Canvas[] { Radio, Global });
		MessageBox.OnClick += (object o, DialogResult s) =>
		 {
			 if (s == DialogResult.Yes)
			 {
				 if (GameObject.FindWithTag("Altin"))
				 {
					 GameObject.FindWithTag("Altin").GetComponent<AltinViewer>().RemoveChanged();
				 }
				 UserInterface.OnIconChanged -= UserInterface_OnIconChanged;
				 UserInterface.Reset();
				 Application.LoadLevel(0);
			 }
		 };
	}

	/// <summary>
	/// Every row is painted black with its second child shown, then the chosen row turns yellow
	/// with that child hidden; n is stored first and used as the row index.
	/// </summary>
	public void Controller(int n)
	{
		UserInterface.Controller = n;
		for (int i = 0; i < LeftPanel.transform.childCount; i++)
		{
			LeftPanel.transform.GetChild(i).GetComponent<Image>().color = Color.black;
			LeftPanel.transform.GetChild(i).GetChild(1).gameObject.SetActive(true);
		}
		LeftPanel.transform.GetChild(UserInterface.Controller).GetComponent<Image>().color = Color.yellow;
		LeftPanel.transform.GetChild(UserInterface.Controller).GetChild(1).gameObject.SetActive(false);
	}

	/// <summary>
	/// The unmapped choice is stored. The engine level maps 0, 1 and 2 to 0, 2 and 4. The check
	/// order matters: testing 1 before 2 would turn 1 into 2 and then into 4.
	/// </summary>
	public static void Quality(int n)
	{
		UserInterface.Quality = n;
		if (n == 2)
		{
			n = 4;
		}
		if (n == 1)
		{
			n = 2;
		}
		QualitySettings.SetQualityLevel(n);
	}

	void OnDestroy()
	{
		// An unloaded panel leaves no handler on the static event.
		UserInterface.OnIconChanged -= UserInterface_OnIconChanged;
	}

	public void Close()
	{
		// Once the panel is inactive its Update stops running, so Escape can only close it, not
		// reopen it.
		gameObject.SetActive(!gameObject.activeSelf);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Close();
		}
	}
}
