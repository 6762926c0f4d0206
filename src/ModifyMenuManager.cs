/*
 * Wires the first ChildCount buttons under this object to ModifyManager.Show on the canvas object
 * named "Canvas".
 */
using UnityEngine;
using UnityEngine.UI;

public class ModifyMenuManager : MonoBehaviour
{
	private ModifyManager MFM;
	public int ChildCount = 9;

	void Start()
	{
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas == null)
		{
			return;
		}
		MFM = canvas.GetComponent<ModifyManager>();
		for (int i = 0; i < ChildCount; i++)
		{
			Button m = transform.GetChild(i).GetComponent<Button>();
			// Each button's name carries its index, which is parsed back on click, e.g. child 2
			// becomes "2" and calls Show(2).
			m.gameObject.name = i + string.Empty;
			m.onClick.AddListener(() => MFM.Show(int.Parse(m.gameObject.name)));
		}
	}
}
