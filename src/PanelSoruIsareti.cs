/*
 * Grants one-time coin rewards for sharing and liking, and a daily reward for opening an ad. Start
 * wires a button's handler only if its PlayerPrefs key is missing; otherwise the button is tinted
 * white to show it has been claimed. Each handler removes its listeners, sets the key and adds
 * coins, so a claim pays once.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PanelSoruIsareti : MonoBehaviour {

	public Button BTNShare,BTNOpenAds,BTNLike;
	public GameObject FullInterst,AltinKutusu;

	void Start () {
		if (!PlayerPrefs.HasKey ("shared")) {
			BTNShare.onClick.AddListener (Share);
		} else {
			BTNShare.image.color = Color.white;
		}
		// The key carries the date, so the ad bonus is available once per calendar day.
		if (!PlayerPrefs.HasKey (System.DateTime.Now.Year + "," + System.DateTime.Now.Month + "," + System.DateTime.Now.Day)) {
			BTNOpenAds.onClick.AddListener (OpenAds);
		} else {
			BTNOpenAds.image.color = Color.white;
		}
		if(!PlayerPrefs.HasKey("liked")){
			BTNLike.onClick.AddListener (Like);
		}else{
			BTNLike.image.color = Color.white;
		}
	}

	public void Share () {
		// Listeners are removed first, so a second tap in this session cannot pay again.
		BTNShare.onClick.RemoveAllListeners ();
		Application.OpenURL ("https://www.facebook.com/talnotra");
		PlayerPrefs.SetString ("shared", "shared");
		BTNShare.image.color = Color.white;
		UserInterface.Money += 60;
	}
	public void OpenAds () {
		BTNOpenAds.onClick.RemoveAllListeners ();
		Instantiate (FullInterst);
		// The key joins the year, month and day without padding, so its format must match the
		// check in Start exactly.
		PlayerPrefs.SetString (System.DateTime.Now.Year + "," + System.DateTime.Now.Month + "," + System.DateTime.Now.Day,"TRUE");
		BTNOpenAds.image.color = Color.white;
		UserInterface.Money += 50;
	}
	public void Like () {
		BTNLike.onClick.RemoveAllListeners ();
		Application.OpenURL ("https://www.facebook.com/talnotra");
		PlayerPrefs.SetString ("liked", "liked");
		BTNLike.image.color = Color.white;
		UserInterface.Money += 30;
	}

	public void Close () {
		this.gameObject.SetActive (false);
	}

	public void OpenAltinKutusu () {
		AltinKutusu.SetActive (true);
	}
}
