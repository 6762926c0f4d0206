using UnityEngine;

public class SpeedController : MonoBehaviour
{
    public GameObject MerkezIzmir;

    public RacingGameKit.RGKCar.RGKCar_Engine engine;

    void Update()
    {
        // Speed needle angle is 1.3 * km/h - 50, so 100 km/h gives 80 degrees.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 1.3f * engine.SpeedAsKM - 50);
        // Rev needle angle is 0.02 * 0.2 * RPM - 60 on the fixed step, so 3000 RPM gives -48 degrees.
        MerkezIzmir.transform.localEulerAngles = new Vector3(MerkezIzmir.transform.localEulerAngles.x, MerkezIzmir.transform.localEulerAngles.y, Time.fixedDeltaTime * 0.2f * engine.RPM - 60);
    }

}
