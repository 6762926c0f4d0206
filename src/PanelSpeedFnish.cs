/*
 * Holds two record-result messages, four key pools and the RUMS reference for a speed-race finish
 * panel. Start and Update do nothing, so the fields are only data on the component.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelSpeedFnish : MonoBehaviour {

	public const string RekorGectin = "Rekoru kırdın geçtin!";
	public const string RekorGecemedin = "Rekoru geçemedin... :/";
	public List<LegenderyKey> OnesKey = new List<LegenderyKey>();
	public List<LegenderyKey> TwoKey = new List<LegenderyKey>();
	public List<LegenderyKey> TreeKey = new List<LegenderyKey>();
	public List<LegenderyKey> LastKey = new List<LegenderyKey>();
	public RaceUIMobileSample RUMS;

	void Start () {
	}

	void Update () {

	}
}
