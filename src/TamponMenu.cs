/*
 * Each time the object is enabled, shows the Enableds entry saved under the Tampon key. It then
 * wires the first four children's buttons to switch to and save the chosen entry.
 */
using UnityEngine;
using System.Linq;

public class TamponMenu : MonoBehaviour
{
    public GameObject[] Enableds;
    public GameObject[] Tampon;
    void OnEnable()
    {
        Tampon = new GameObject[4];
        Enableds.ToList().ForEach(t => t.SetActive(false));
        Enableds[PlayerPrefs.GetInt("Tampon")].SetActive(true);

        for (int i = 0; i < Tampon.Length; i++)
        {
            Tampon[i] = transform.GetChild(i).gameObject;
            var button = Tampon[i].GetComponent<UnityEngine.UI.Button>();
            button.gameObject.name = i.ToString();

            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                // The index is read back from the name set above, so the n-th button selects
                // Enableds[n].
                int index = int.Parse(button.gameObject.name);
                Enableds.ToList().ForEach(t => t.SetActive(false));
                Enableds[index].SetActive(true);
                PlayerPrefs.SetInt("Tampon", index);
            });
        }
    }
}
