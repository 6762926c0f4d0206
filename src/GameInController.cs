/*
 * Drives the in-race screen. It forwards touch gas, brake and steering input to the player car's
 * human controller, which Update finds by the "Player" tag. It shows the control panel chosen in
 * UserInterface.Controller and may play random character clips. It swaps the race UI for a finish
 * panel when the race ends. It also toggles pause through Escape.
 */
using System.Linq;
using UnityEngine;
using RacingGameKit;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine.UI;

public class GameInController : MonoBehaviour {

    public RaceUIMobileSample RUMS;
    public GameObject PanelFnish;
    public GameObject PanelTimeFnish;
    public AudioClip[] RandomClips;
    /// <summary>
    /// Stays null until Update finds the tagged player car, so the input setters depend on that
    /// lookup having run.
    /// </summary>
    RGKCar_C2_Human human;
    public GameObject PanelHassasiyet;
    public GameObject PanelButton;
    public GameObject PanelDireksiyon;
    public GameObject PauseMenu;
    public void GasSet(float gas)
    {
        // Only an exact 1 presses the throttle. Any other value, such as 0.5, releases it.
        human.ThrottlePressed = (gas == 1);
    }
    public void FrenSet(float fren)
    {
        human.BrakePressed = (fren == 1);
    }
    public void AccelerationSet(float f)
    {
        human.steerInput = f;
    }

    /// <summary>
    /// Picks a random clip by sorting the array on fresh GUIDs and taking the first. It then
    /// schedules itself again, so clips keep playing for the whole scene.
    /// </summary>
    void InvokerClip()
    {

        if (RandomClips.Length > 0)
        {
            GetComponent<AudioSource>().volume = 250;
            GetComponent<AudioSource>().clip = RandomClips.ToList().OrderBy(t => System.Guid.NewGuid()).ToArray()[0];
            GetComponent<AudioSource>().Play();
            // The integer overload of Random.Range excludes its maximum, so the next clip comes
            // after 10 to 34 whole seconds.
            Invoke("InvokerClip", Random.Range(10, 35));
        }
    }
    void Start () {
        if (UserInterface.CharacterSound)
        {
            Invoke("InvokerClip", Random.Range(4, 10));
        }
        PanelHassasiyet.SetActive(false);
        PanelButton.SetActive(false);
        PanelDireksiyon.SetActive(false);
        // Every panel is hidden first, so a Controller value other than 0, 1 or 2 leaves no
        // control panel shown.
        switch (UserInterface.Controller)
        {
            case 0:
                PanelHassasiyet.SetActive(true);
                break;
            case 1:
                PanelDireksiyon.SetActive(true);
                break;
            case 2:
                PanelButton.SetActive(true);
                break;
        }
    }
    public void Escape()
    {
        // Toggles between paused and normal speed. Any timeScale other than 1, such as 0.5, is set
        // to 1.
        Time.timeScale = (Time.timeScale == 1 ? 0 : 1);
        PauseMenu.SetActive(!PauseMenu.activeSelf);
    }
    void Update () {
        if (RUMS != null)
        {
            if (RUMS._RaceManager != null)
            {
                // The check on PanelFnish's state keeps the Circuit and LapKnockout branch from
                // firing again on later frames. Race types other than TimeAttack, LapKnockout and
                // Circuit show no finish panel.
                if (RUMS._RaceManager.IsRaceFinished && !PanelFnish.activeSelf)
                {
                    if (RUMS._RaceManager.RaceType == RaceTypeEnum.TimeAttack)
                    {
                        RUMS.enabled = false;
                        PanelTimeFnish.SetActive(true);
                    }
                    else if (RUMS._RaceManager.RaceType == RaceTypeEnum.LapKnockout || RUMS._RaceManager.RaceType == RaceTypeEnum.Circuit)
                    {
                        RUMS.enabled = false;
                        PanelFnish.SetActive(true);
                    }
                }
            }
        }
        // Polls every frame until an object tagged "Player" exists, because the car may spawn
        // after this component starts.
        if (human == null)
        {
            GameObject p = GameObject.FindWithTag("Player");
            if (p != null)
            {
                human = p.GetComponent<RGKCar_C2_Human>();
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Escape();
        }
    }
}
