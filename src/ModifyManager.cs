/*
 * Runs the vehicle-modify canvas. Start collects the children of this object into AllObject, hides
 * them and shows the first one. Show then keeps exactly one child visible, tracked through
 * previousObject, and points CameraMovement.Index at the same slot. Two buttons move OrjObject
 * between its own starting position and BasikObject's, and they highlight whichever button is
 * chosen. Each frame, the Start and menu buttons follow the visibility of CanvasObject, and the
 * list button takes the opposite state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModifyManager : MonoBehaviour
{
	public GameObject[] AllObject;
	public GameObject previousObject;
	private CameraMovement movement;
	public GameObject ReturnTheList;
	public GameObject CanvasObject;
	public GameObject Basla;
	public GameObject MenuyeDon;

	public GameObject BasikObject;
	public GameObject OrjObject;
	private Vector3 BasikPosition;
	private Vector3 OrjObjectPos;
	public Button NormalButton;
	public Button BasikButton;
	public GameObject SpecialModify;

	public void OtherClick()
	{
		gameObject.SetActive(false);
		SpecialModify.SetActive(true);
	}

	void ButtonOnClickBasik()
	{
		// Both positions are captured in Start, so this swap always returns to the scene's
		// starting positions.
		OrjObject.transform.position = BasikPosition;
		BasikButton.GetComponent<Image>().color = new Color32(19, 255, 0, 255);
		NormalButton.GetComponent<Image>().color = new Color(0, 0, 0, 1);
	}

	void ButtonOnClickNormal()
	{
		OrjObject.transform.position = OrjObjectPos;
		NormalButton.GetComponent<Image>().color = new Color32(19, 255, 0, 255);
		BasikButton.GetComponent<Image>().color = new Color(0, 0, 0, 1);
	}

	void Start()
	{
		if (BasikObject == null)
		{
			return;
		}
		BasikPosition = BasikObject.transform.position;
		OrjObjectPos = OrjObject.transform.position;
		NormalButton.onClick.AddListener(ButtonOnClickNormal);
		BasikButton.onClick.AddListener(ButtonOnClickBasik);
		var g = GameObject.Find("Camera");
		if (g == null)
		{
			return;
		}
		movement = g.GetComponent<CameraMovement>();
		// Has room for ten children; Show reaches slots 0 to 9.
		AllObject = new GameObject[10];
		for (int i = 0; i < transform.childCount; i++)
		{
			AllObject[i] = transform.GetChild(i).gameObject;
			transform.GetChild(i).gameObject.SetActive(false);
		}
		// Show(-1) opens slot 0 and sets the camera index to 0.
		Show(-1);
	}

	void Update()
	{
		if (!ReturnTheList)
		{
			return;
		}
		ReturnTheList.SetActive(!CanvasObject.activeSelf);
		Basla.SetActive(CanvasObject.activeSelf);
		MenuyeDon.SetActive(CanvasObject.activeSelf);
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Back();
		}
	}

	/// <summary>
	/// Shows slot i+1, e.g. the button named "0" shows AllObject[1] and sets camera index 1; i == 8
	/// shows slot 9 but leaves the camera where it was. Needs Start to have filled AllObject and
	/// movement.
	/// </summary>
	public void Show(int i)
	{
		if (previousObject != null)
		{
			previousObject.SetActive(false);
		}
		AllObject[i + 1].gameObject.SetActive(true);
		previousObject = AllObject[i + 1];
		if (i == 8)
		{
			return;
		}
		movement.Index = i + 1;
	}

	public void Back() { Show(-1); }
}
