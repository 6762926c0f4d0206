using UnityEngine;
using UnityEngine.UI;

public class GridLayoutOverload : MonoBehaviour
{
	private GridLayoutGroup GP;

	void Start ()
	{
		GP = GetComponent<GridLayoutGroup>();
	}

	void Update ()
	{
		// Refreshed every frame, so a 1080x1920 screen gives cells of 1080 by 768.
		GP.cellSize = new Vector2( Screen.width, Screen.height / 2.5f);
	}
}
