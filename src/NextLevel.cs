using UnityEngine;

public class NextLevel : MonoBehaviour {

	public GameObject player;
	public string nextLevel;
	private float distance = 3f;

	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the level loads as soon as the player comes within 3 units of
		// this object.
		if (Vector3.Distance (player.transform.position, gameObject.transform.position) < distance) {
			Application.LoadLevel (nextLevel);
		}
	}
}
