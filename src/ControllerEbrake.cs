/*
 * Shows one of three control layouts, chosen by UserInterface.Controller being 0, 1 or 2, and
 * passes handbrake values to the Player's mobile car controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerEbrake : MonoBehaviour
{
    public GameObject ControllerAcceleration;
    public GameObject ControllerSteering;
    public GameObject ControllerButton;
    public RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace RgkCarMobilRace;

    public void Call()
    {
        audio.Play();
    }

    void Load()
    {
        RgkCarMobilRace = GameObject.FindWithTag("Player").GetComponent<RacingGameKit.RGKCar.CarControllers.RGKCar_C2_MobileRace>();
    }

    void Start()
    {
        // The car controller is fetched 0.6 s after Start; HandBrake needs it to be set by then.
        Invoke("Load", 0.6f);

        ControllerAcceleration.SetActive(UserInterface.Controller == 0);
        ControllerSteering.SetActive(UserInterface.Controller == 1);
        ControllerButton.SetActive(UserInterface.Controller == 2);
    }

    public void HandBrake(float f)
    {
        RgkCarMobilRace.handbrake = f;
    }
}
