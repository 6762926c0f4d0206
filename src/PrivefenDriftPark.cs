/*
 * Opens the game's social page in the browser when its button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrivefenDriftPark : MonoBehaviour {

    public void OnClickButton()
    {
        Application.OpenURL("http://social.example/driftgame");
    }
}
