using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
	public IconSelect IconSelect;
	public SpriteRenderer[] Icons = new SpriteRenderer[4];

	void Start () 
	{
		// Applies the current icon once, then follows later changes.
		UserInterface_OnIconChanged();
		UserInterface.OnIconChanged += UserInterface_OnIconChanged;
	}

	public void LoadedLevel()
	{
		// Unsubscribes before a level loads so the static event holds no reference to this menu.
		UserInterface.OnIconChanged -= UserInterface_OnIconChanged;
	}

	void OnDestroy()
	{
		// A menu left by any other way than LoadedLevel releases the handler too.
		LoadedLevel();
	}

	void UserInterface_OnIconChanged ()
	{
		foreach(SpriteRenderer image in Icons) image.sprite = IconSelect.sprites[UserInterface.IconIndex];
	}
}
