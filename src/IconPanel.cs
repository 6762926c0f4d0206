using UnityEngine;
using UnityEngine.UI;

public class IconPanel : MonoBehaviour
{
	public void OnClick(int i)
	{
		// Stores the chosen icon index, then closes the picker panel.
		UserInterface.IconIndex = i;
		gameObject.SetActive (false);
	}
}
