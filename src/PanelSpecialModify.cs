/*
 * Runs a sub-menu in which each button opens its own panel, hides MenuObject and moves the camera.
 * The first three buttons set movement.Index to 7, 9 and 10. Back uses those indices to tell
 * whether a sub-panel is open; if so, it closes every panel and resets the camera. Otherwise it
 * closes any open panel, or returns to MainCanvas.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class MenuElement{
	public GameObject Actived;
	public Button ButtonObject;
}

public class PanelSpecialModify : MonoBehaviour {

	public GameObject MainCanvas;
	public List<MenuElement> Elements = new List<MenuElement>();
	public Button BackButton;
	public GameObject MenuObject;
	public CameraMovement movement;
	int i;
	void Start () {
		for (int i = 0; i < Elements.Count; i++) {
			// The copy gives each closure its own index rather than the shared loop variable.
			int n = i;
			Elements [n].ButtonObject.onClick.AddListener (() => {
				if (Elements [n].Actived != null) {
					Elements [n].Actived.SetActive (true);
					MenuObject.SetActive (false);
					i = n;
					// Buttons after the third open their panel without changing the camera index.
					if (n == 0) {
						movement.Index = 7;
					} else if (n == 1) {
						movement.Index = 9;
					} else if (n == 2) {
						movement.Index = 10;
					}
				}
			});
		}
		BackButton.onClick.AddListener (Back);
	}

	public void Back () {
		// These are exactly the values the first three buttons set, so a match means one of those
		// panels is showing.
		if (movement.Index == 7 || movement.Index == 9 || movement.Index == 10) {
			for (int i = 0; i < Elements.Count; i++) {
				if (Elements [i].Actived != null) {
					Elements [i].Actived.SetActive (false);
				}
			}
			MenuObject.SetActive (true);
			movement.Index = 0;
			i = 0;
			return;
		}

		if (i != 0) {
			for (int i = 0; i < Elements.Count; i++) {
				if (Elements [i].Actived != null) {
					Elements [i].Actived.SetActive (false);
				}
			}
			MenuObject.SetActive (true);
		} else {
			bool b = false;
			// b records whether any panel was open; if none was, Back leaves this menu for
			// MainCanvas.
			for (int i = 0; i < Elements.Count; i++) {
				if (Elements [i].Actived != null && Elements [i].Actived.activeSelf) {
					Elements [i].Actived.SetActive (false);
					b = true;
				}
			}
			if (!b) {
				this.gameObject.SetActive (false);
				MainCanvas.SetActive (true);
			}else {
				MenuObject.SetActive (true);
			}
		}
	}

}
