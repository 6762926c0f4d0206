/*
 * Wires each child button so that clicking the button at child index i stores i as
 * UserInterface.TamponPower and then applies it through setMod.
 */
using UnityEngine;
using UnityEngine.UI;
public class KaputPowerMenu : MonoBehaviour {
    public SetMod setMod;
    // Use this for initialization
    void Start () {
        for (int i = 0; i < transform.childCount; i++)
        {
            Button b = transform.GetChild(i).GetComponent<Button>();
            // A copy of the loop index, so each button's lambda keeps its own value.
            int z = i;
            b.onClick.AddListener(() =>
            {
                UserInterface.TamponPower = z;
                setMod.SetTamponPower();
            });
        }
	}
}
