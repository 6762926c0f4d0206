/*
 * Sells a single unlock for priceOne coins and stores the purchase in the PlayerPrefs key
 * "PanelGaming0". OnEnable reads that key to hide the price and buy controls and show the Modify
 * button. The Escape key and the back button both hide this panel and show BackPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelGaming : MonoBehaviour {

	public Button BuyButton,OpenButton;
	public int priceOne;
	/// <summary>
	/// Blocks a second charge within this instance; it is not saved, so OnEnable relies on the
	/// PlayerPrefs key instead.
	/// </summary>
	bool isBuy;
	public Image PriceIcon;
	public Text PriceText;
	public GameObject NoMoneyMan;
	public Button Modfy;
	public Button  NoMoneyCloseMan,BackButton;
	public GameObject BackPanel;
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			BackPanel.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}

	void Awake () {
		// Listeners are added once; OnEnable only refreshes the bought state.
		Modfy.onClick.AddListener(() => {
			ApplicationManager.LoadLevel (Levels.Modify);
		});
		BackButton.onClick.AddListener(() => {
			BackPanel.SetActive(true);
			this.gameObject.SetActive(false);
		});
		NoMoneyCloseMan.onClick.AddListener(() => {
			NoMoneyMan.SetActive(false);
		});
		BuyButton.onClick.AddListener (OnClickSatinAl);
		// The price label is filled only if it is still visible when Awake runs.
		if (PriceText.gameObject.activeSelf) {
			PriceText.text = priceOne.ToString ();
		}
		OpenButton.onClick.AddListener (() => {
			ApplicationManager.LoadLevel ("Koy");
		});
	}

	void OnEnable () {
		if (PlayerPrefs.HasKey ("PanelGaming0")) {
			PriceIcon.gameObject.SetActive(false);
			PriceText.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (false);
			Modfy.gameObject.SetActive(true);
		} else {
			Modfy.gameObject.SetActive(false);
		}
	}

	void OnClickSatinAl(){
		if (UserInterface.Money >= priceOne) {
			if (isBuy == false) {
				isBuy = true;
				UserInterface.Money -= priceOne;
				PlayerPrefs.SetInt ("PanelGaming0", 1);
				BuyButton.gameObject.SetActive (false);
				PriceIcon.gameObject.SetActive(false);
				PriceText.gameObject.SetActive (false);
				NoMoneyMan.SetActive (false);
				Modfy.gameObject.SetActive(true);
			}
		}else if (isBuy == false){
			NoMoneyMan.SetActive(true);
		}
	}
}
