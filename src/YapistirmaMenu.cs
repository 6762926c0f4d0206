/*
 * Shows one entry of Enableds at a time, chosen by child buttons and kept in PlayerPrefs under
 * "Yapistirma"; unlike WhellMenu, every child is a button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class YapistirmaMenu : MonoBehaviour
{
    public GameObject[] Yapistirmalar;
    public GameObject[] Enableds;
    void OnEnable()
    {
        Yapistirmalar = new GameObject[transform.childCount];
        Enableds.ToList().ForEach(delegate (GameObject t) { t.SetActive(false); });
        // With no saved key GetInt returns 0, so the first entry shows.
        Enableds[PlayerPrefs.GetInt("Yapistirma")].SetActive(true);
        for (int x = 0; x < transform.childCount; x++)
        {
            Yapistirmalar[x] = transform.GetChild(x).gameObject;
            var button = Yapistirmalar[x].GetComponent<Button>();
            button.gameObject.name = x.ToString();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(delegate
            {
                // The index comes from the renamed object, so there must be no more buttons than
                // Enableds entries.
                int index = int.Parse(button.gameObject.name);
                Enableds.ToList().ForEach(delegate (GameObject t) { t.SetActive(false); });
                Enableds[index].SetActive(true);
                PlayerPrefs.SetInt("Yapistirma", index);
            });
        }
    }
}
