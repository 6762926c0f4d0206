/*
 * Mode menu that records the chosen game mode in SettingSelect.GameMode and then hides itself.
 * Race opens the track picker, while park and acrobacy each show one of two objects and hide the
 * other.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelect : MonoBehaviour {

    public GameObject Bottom;
    public GameObject RaceModeSelect;
    public GameObject GameStart;
    public GameObject ActivePark;
    public GameObject ActiveKoy;

    public void RaceMode()
    {
        SettingSelect.GameMode = GameMode.Race;
        RaceModeSelect.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        // Escape closes this menu without changing the mode.
        if (Input.GetKeyDown(KeyCode.Escape))
            gameObject.SetActive(false);
    }

    public void ParkModu()
    {
        ActivePark.SetActive(true);
        ActiveKoy.SetActive(false);
        this.gameObject.SetActive(false);
        RaceModeSelect.SetActive(false);
        SettingSelect.GameMode = GameMode.Park;
    }

    public void AkrobasiModu()
    {
        SettingSelect.GameMode = GameMode.Acrobacy;
        ActiveKoy.SetActive(true);
        ActivePark.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
