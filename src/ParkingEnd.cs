/*
 * Each frame it looks up the player by tag until one is found, then checks whether the player is
 * within Distance of this object. When it is, it turns off Controller and shows PanelObject.
 */
using UnityEngine;

public class ParkingEnd : MonoBehaviour {

	public float Distance;
	public string LoadLevel;
	public GameObject PanelObject;
	public GameObject Controller;
	public GameObject anotherObject;
	public bool UseItAnother;

	private GameObject Player;

	// Use this for initialization
	void Start () {
		Player = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (Player == null) {
			Player = GameObject.FindWithTag("Player");
		} else {
			if(UseItAnother){
				// Once UseItAnother is set, Player is replaced for good, so every later frame
				// measures against anotherObject.
				Player = anotherObject;
			}
			if(Vector3.Distance(transform.position,Player.transform.position) < Distance){
				Controller.SetActive(false);
				PanelObject.SetActive(true);
			}
		}
	}
}
