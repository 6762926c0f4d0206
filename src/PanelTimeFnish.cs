/*
 * Compares the race's total time with the stored best time, where lower is better. It updates the
 * record and the message, then shows both times formatted.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTimeFnish : MonoBehaviour {

	public RaceUIMobileSample RUMS;
	public Text RekorText;
	public Text NowTimeText;
	public Text RekoruGectinmiText;

	void Start () {
		// Zero means no record yet. For example, with a stored 65.2 and a run of 61.8, the run
		// becomes the new record.
		if (UserInterface.BestUserTime == 0) {
			UserInterface.BestUserTime = RUMS._RaceManager.TimeTotal;
			RekoruGectinmiText.text = "YENİ REKOR HELAL KOÇUM!";
		} else {
			if (RUMS._RaceManager.TimeTotal < UserInterface.BestUserTime) {
				RekoruGectinmiText.text = "YENİ REKOR HELAL KOÇUM!";
				UserInterface.BestUserTime = RUMS._RaceManager.TimeTotal;
			} else {
				RekoruGectinmiText.text = "ÖNCE Kİ REKORUNU GEÇEMEDİN :(";
			}
		}
		NowTimeText.text = RUMS.FormatTime (RUMS._RaceManager.TimeTotal, true, 2f);
		RekorText.text = RUMS.FormatTime (UserInterface.BestUserTime, true, 2f);
	}
	
}
