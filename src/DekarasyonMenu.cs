/*
 * Turns the menu's child buttons into a picker. Pressing child i shows only Enableds[i] and saves
 * i under the PlayerPrefs key Dekarasyon, and OnEnable reads that key to restore the last choice.
 */
using UnityEngine;
using System.Linq;

public class DekarasyonMenu : MonoBehaviour {

    public GameObject[] Dekarasyon;
    public GameObject[] Enableds;

	void OnEnable () {

        Dekarasyon = new GameObject[6];

        // All Enableds are hidden first, so only the chosen one stays active.
        Enableds.ToList().ForEach(t=>
            t.SetActive(false)
        );

        Enableds[PlayerPrefs.GetInt("Dekarasyon")].SetActive(true); 

        for (int i = 0; i < transform.childCount; i++)
        {
            Dekarasyon[i] = this.transform.GetChild(i).gameObject;

            var button = Dekarasyon[i].GetComponent<UnityEngine.UI.Button>();
            // Each button's index is kept in its name and parsed back inside the listener.
            // Dekarasyon has six slots, so at most six children fit.
            button.gameObject.name = i.ToString();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(()=> {
                int ID = int.Parse(button.gameObject.name);

                Enableds.ToList().ForEach(t =>
                    t.SetActive(false)
                );

                Enableds[ID].SetActive(true);
                PlayerPrefs.SetInt("Dekarasyon", ID);
            });
        }
	
	}
	

}
