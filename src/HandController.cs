using UnityEngine;
using RacingGameKit.RGKCar;
public class HandController : MonoBehaviour {

    public GameObject Direksiyon,Tekerlek;
    public RGKCar_Wheel Teker;
    // Use this for initialization
    void Start () {
        Teker = Tekerlek.transform.parent.GetComponent<RGKCar_Wheel>();
    }
	// Update is called once per frame
	void Update () {
        Vector3 ev = Direksiyon.transform.localEulerAngles;
        // Turns the wheel model 35 degrees per unit of steering, centred at -90; for steering 1
        // that is -55.
        Direksiyon.transform.localEulerAngles = new Vector3(ev.x, Teker.steering * 35 - 90, ev.z);

        
    }
}
