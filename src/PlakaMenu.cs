/*
 * Each time the object is enabled, shows the Enableds entry saved under the Plaka key. It then
 * wires one button per child to switch to and save the chosen entry.
 */
using UnityEngine;
using System.Linq;

public class PlakaMenu : MonoBehaviour
{
    public GameObject[] Plaka;
    public GameObject[] Enableds;
    void OnEnable()
    {
        Plaka = new GameObject[6];
        Enableds.ToList().ForEach(t => t.SetActive(false));
        Enableds[PlayerPrefs.GetInt("Plaka")].SetActive(true);

        for (int i = 0; i < transform.childCount; i++)
        {
            Plaka[i] = transform.GetChild(i).gameObject;
            var button = Plaka[i].GetComponent<UnityEngine.UI.Button>();
            button.gameObject.name = i.ToString();

            // OnEnable runs again on every re-enable, so earlier listeners are cleared here or
            // clicks would fire stacked handlers.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                // The index is read back from the name set above, so the n-th child selects
                // Enableds[n].
                int index = int.Parse(button.gameObject.name);
                Enableds.ToList().ForEach(t => t.SetActive(false));
                Enableds[index].SetActive(true);
                PlayerPrefs.SetInt("Plaka", index);
            });
        }
    }
}
