/*
 * Lets the player choose a wheel set from child buttons, saving the choice under the "Whells"
 * PlayerPrefs key and showing only that set's objects; the saved set is shown again on each
 * enable.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WhellMenu : MonoBehaviour
{
    public GameObject[] AllObject;
    public List<WheelObject> Whells = new List<WheelObject>();
    int index;
    public void OnEnable()
    {
        // The last child is left out, so 4 children give 3 buttons named "0", "1" and "2".
        AllObject = new GameObject[transform.childCount - 1];
        for (int x = 0; x < transform.childCount - 1; x++)
        {
            AllObject[x] = transform.GetChild(x).gameObject;

            Button b = AllObject[x].GetComponent<Button>();
            b.gameObject.name = x.ToString();
            b.onClick.RemoveAllListeners();
            b.onClick.AddListener(delegate
            {
                // The index is read back from the object name at click time, so that name must
                // stay a number within Whells.
                PlayerPrefs.SetInt("Whells", int.Parse(b.gameObject.name));

                Whells.ForEach(delegate (WheelObject t) { t.Wheels.ToList().ForEach(delegate (GameObject u) { u.SetActive(false); }); });
                int indexs = PlayerPrefs.GetInt("Whells", 0);
                Whells[indexs].Wheels.ToList().ForEach(delegate (GameObject t) { t.SetActive(true); });
            });
        }
        int index = PlayerPrefs.GetInt("Whells", 0);
        Whells.ForEach(delegate (WheelObject t) { t.Wheels.ToList().ForEach(delegate (GameObject u) { u.SetActive(false); }); });
        Whells[index].Wheels.ToList().ForEach(delegate (GameObject t) { t.SetActive(true); });
    }
}
