/*
 * Shows the race result list when the finish panel starts. The player's standing from RUMS picks a
 * coin reward for the top three places and a row index. The name pool and the four key pools are
 * shuffled, and each Text row gets either the user's name, outlined in yellow, or a shuffled name.
 * The first entry of the key pool for the player's place fills the two legend texts, and the three
 * public methods load other scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

[System.Serializable]
public class LegenderyKey{
	public string Top;
	public string Bot;
}

public class PanelFnish : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares the zero-based place from the most recent finish.
	/// </summary>
	public static int UserOrder;
	public List<string> Names = new List<string>();
	public RaceUIMobileSample RUMS;
	public List<Text> Texts = new List<Text> ();
	public Text LegendryTop;
	public Text LegendryBottom;
	public List<LegenderyKey> OnesKey = new List<LegenderyKey>();
	public List<LegenderyKey> TwoKey = new List<LegenderyKey>();
	public List<LegenderyKey> TreeKey = new List<LegenderyKey>();
	public List<LegenderyKey> LastKey = new List<LegenderyKey>();

	void Start () {
		Debug.Log (RUMS.PlayerDetails.RacerStanding);
		// RacerStanding counts from 1, so subtracting one matches the Texts index; for example,
		// standing 2 gives 1 and pays 15.
		UserOrder = ((int)RUMS.PlayerDetails.RacerStanding) - 1;
		if (UserOrder == 0)
			UserInterface.Money += 30;
		else if (UserOrder == 1)
			UserInterface.Money += 15;
		else if(UserOrder == 2)
			UserInterface.Money += 10;
		// Sorting by a fresh Guid per element gives a random order each time the panel starts.
		Names = Names.OrderBy(t => System.Guid.NewGuid()).ToList();

		OnesKey = OnesKey.OrderBy(t => System.Guid.NewGuid()).ToList();
		TwoKey = TwoKey.OrderBy(t => System.Guid.NewGuid()).ToList();
		TreeKey = TreeKey.OrderBy(t => System.Guid.NewGuid()).ToList();
		LastKey = LastKey.OrderBy(t => System.Guid.NewGuid()).ToList();

		for (int i = 0; i < Texts.Count; i++) {
			if (i == UserOrder) {
				Texts [i].text = (i+1).ToString() + "." + UserInterface.Username;
				Texts [i].GetComponent<Outline> ().effectColor = Color.yellow;
				if (i == 0) {
					// Each key pool that can be reached needs at least one entry, because only
					// index 0 is read.
					LegendryTop.text = OnesKey [0].Top;
					LegendryBottom.text = OnesKey[0].Bot;
				} else if (i == 1) {
					LegendryTop.text = TwoKey [0].Top;
					LegendryBottom.text = TwoKey [0].Bot;
				} else if (i == 2) {
					LegendryTop.text = TreeKey [0].Top;
					LegendryBottom.text = TreeKey [0].Bot;
				} else if (i > 2) {
					LegendryTop.text = LastKey [0].Top;
					LegendryBottom.text = LastKey [0].Bot;
				}
			} else {
				// Names is read at the row's own index, so it needs at least as many entries as
				// Texts.
				Texts[i].text = (i+1).ToString() + "." +  Names[i];
			}
		}
	}

	public void Modify () {
		ApplicationManager.LoadLevel (Levels.Modify);
	}

	public void Retry () {
		ApplicationManager.LoadLevel (Application.loadedLevelName);
	}

	public void RetunTheMenu () {
		ApplicationManager.LoadLevel (Levels.Menu);
	}
}
