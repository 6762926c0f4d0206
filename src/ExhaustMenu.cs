/*
 * On enable, shows only the Enableds entry saved under the "Exhaust" preference (0 if unset). Each
 * child button then shows and saves its own index, which is kept in the button's object name.
 */
using UnityEngine.UI;
using System.Linq;
using UnityEngine;
public class ExhaustMenu : MonoBehaviour
{
    public GameObject[] Exhaust;
    public GameObject[] Enableds;
    void OnEnable()
    {
        Exhaust = new GameObject[6];
        Enableds.ToList().ForEach(t => { t.SetActive(false); });
        Enableds[PlayerPrefs.GetInt("Exhaust")].SetActive(true);
        for (int i = 0; i < transform.childCount; i++)
        {
            Exhaust[i] = transform.GetChild(i).gameObject;
            Button button = Exhaust[i].GetComponent<Button>();
            button.gameObject.name = i.ToString();
            // Removing old listeners keeps repeated enables from stacking duplicate handlers.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                int index = int.Parse(button.gameObject.name);
                Enableds.ToList().ForEach(t => { t.SetActive(false); });
                Enableds[index].SetActive(true);
                PlayerPrefs.SetInt("Exhaust", index);
            });
        }
    }
}
