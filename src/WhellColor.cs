/*
 * Each child button stores its position as UserInterface.WheelsColor and calls setMod.SetWheels
 * when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
public class WhellColor : MonoBehaviour
{
    public SetMod setMod;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            var button = child.GetComponent<Button>();
            // j copies i on each pass, so each closure keeps its own index.
            var j = i;
            button.onClick.AddListener(() =>
            {
                UserInterface.WheelsColor = j;
                setMod.SetWheels();
            });
        }
    }
}
