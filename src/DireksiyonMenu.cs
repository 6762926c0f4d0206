/*
 * Steering-wheel menu that, on enable, shows the wheel and cover saved in PlayerPrefs and wires
 * the first six child buttons. The first three buttons pick a cover and the next three pick a
 * wheel. Each choice is saved to PlayerPrefs and passed on through setMod.SetDireksiyon.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DireksiyonMenu : MonoBehaviour
{
    public GameObject[] Direksiyon;
    public GameObject[] Direksiyonlar;
    public GameObject[] Kilif;
    public GameObject[] Kiliflar;
    public SetMod setMod;

    public void NoKilif()
    {
        // Hides the saved cover and sets the KilifiCikart flag to 1, which OnEnable reads in order
        // to leave every cover hidden.
        Kiliflar[PlayerPrefs.GetInt("Kiliflar")].SetActive(false);
        PlayerPrefs.SetInt("KilifiCikart", 1);
        setMod.SetDireksiyon();
    }

    void OnEnable()
    {
        Direksiyon = new GameObject[3];
        Kilif = new GameObject[3];
        // With no saved key, GetInt returns 0, so the first cover and the first wheel are shown by
        // default.
        Kiliflar.ToList().ForEach(t => t.SetActive(false));
        if(PlayerPrefs.GetInt("KilifiCikart", 0) == 0)
        {
            Kiliflar[PlayerPrefs.GetInt("Kiliflar")].SetActive(true);
        }
        Direksiyonlar.ToList().ForEach(t => t.SetActive(false));
        Direksiyonlar[PlayerPrefs.GetInt("Direksiyon")].SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            Kilif[i] = transform.GetChild(i).gameObject;
            Button button = Kilif[i].GetComponent<Button>();
            // The button's name holds its index so the listener can read it back with int.Parse,
            // and children 3 to 5 get the names 3 to 5.
            button.gameObject.name = i.ToString();
            // Clearing listeners first keeps repeated enables from stacking duplicate handlers on
            // the same button.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => {
                int index = int.Parse(button.gameObject.name);
                Kiliflar.ToList().ForEach(t => t.SetActive(false));
                Kiliflar[index].SetActive(true);
                PlayerPrefs.SetInt("Kiliflar", index);
                PlayerPrefs.SetInt("KilifiCikart", 0);
                setMod.SetDireksiyon();
            });
        }

        for (int i = 0; i < 3; i++)
        {
            Direksiyon[i] = transform.GetChild(i + 3).gameObject;
            Button button = Direksiyon[i].GetComponent<Button>();
            button.gameObject.name = (i + 3).ToString();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => {
                int index = int.Parse(button.gameObject.name);
                Direksiyonlar.ToList().ForEach(t => t.SetActive(false));
                // A button named 4, for example, shows the second entry of Direksiyonlar and saves
                // 1 as the wheel.
                Direksiyonlar[index - 3].SetActive(true);
                setMod.SetDireksiyon();
                PlayerPrefs.SetInt("Direksiyon", index - 3);
            });
        }
    }
}
