/*
 * Each child button sets UserInterface.TamponColor to its child position and calls
 * setMod.SetTampon, so the order of the buttons defines the color index.
 */
using UnityEngine;
using UnityEngine.UI;
public class TamponColor : MonoBehaviour
{
    public SetMod setMod;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            var button = child.GetComponent<Button>();
            // j holds the index fixed for each button's closure.
            var j = i;
            button.onClick.AddListener(() =>
            {
                UserInterface.TamponColor = j;
                setMod.SetTampon();
            });
        }
    }
}
