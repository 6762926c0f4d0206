/*
 * On each enable, shows only the spoiler model whose index is saved under the "Spoilers"
 * preference and tints it with the chosen spoiler color. It then wires every child button to
 * switch, tint and save that choice.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SpoilerMenu : MonoBehaviour
{
    public GameObject[] Spoilers;
    public GameObject[] Enableds;

    // Use this for initialization
    void OnEnable()
    {
        // Sized for seven child buttons, which the loop below fills by child position.
        Spoilers = new GameObject[7];
      Enableds.ToList().ForEach(t => t.SetActive(false));
        // With no saved value GetInt returns 0, so the first model is shown.
        Enableds[PlayerPrefs.GetInt("Spoilers")].SetActive(true);

        if (UserInterface.SpoilerColorIndex != -1 && Enableds[PlayerPrefs.GetInt("Spoilers")] != null && Enableds[PlayerPrefs.GetInt("Spoilers")].GetComponent<MeshRenderer>() != null)
        {
            Enableds[PlayerPrefs.GetInt("Spoilers")].GetComponent<MeshRenderer>().materials[0].color = UserInterface.GetCarColor(UserInterface.SpoilerColorIndex);
        }

        for (int i = 0; transform.childCount > i; i++)
        {
            Spoilers[i] = transform.GetChild(i).gameObject;
            var button = Spoilers[i].GetComponent<Button>();
            // Each button is renamed to its index, and its click handler reads the index back from
            // that name.
            button.gameObject.name = i.ToString();

            // Clearing first stops repeated enables from stacking duplicate handlers on the same
            // button.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(delegate
            {
                var index = int.Parse(button.gameObject.name);
                Enableds.ToList().ForEach(t => t.SetActive(false));
                Enableds[index].SetActive(true);

                // -1 means no spoiler color has been chosen, so the material keeps its current
                // color.
                if (UserInterface.SpoilerColorIndex != -1)
                {
                    Enableds[index].GetComponent<MeshRenderer>().materials[0].color = UserInterface.GetCarColor(UserInterface.SpoilerColorIndex);
                }
                PlayerPrefs.SetInt("Spoilers", index);
            });
        }
    }
}
