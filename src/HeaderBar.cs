/*
 * Mirrors the race UI's state into the header texts and side panels every frame. The source is the
 * RaceUIMobileSample found on the "_RaceManager" object.
 */
using UnityEngine;
using UnityEngine.UI;
public class HeaderBar : MonoBehaviour {
    public RaceUIMobileSample RaceUIReference;
    public Text RaceText, LapText, KmsText, TimeText;
    public GameObject LeftPanel, RightPanel;
    void Awake()
    {
        // Find looks the object up by its exact name "_RaceManager". If no object has that name,
        // GetComponent is called on null and throws.
        RaceUIReference = GameObject.Find("_RaceManager").GetComponent<RaceUIMobileSample>();
    }
    void Update()
    {
        if (RaceUIReference != null)
        {
            RightPanel.SetActive(RaceUIReference._showRightWindow);
            LeftPanel.SetActive(RaceUIReference._showLeftWindow);
            // Shows the current lap over the total laps, for example "2/3".
            LapText.text = RaceUIReference._RaceManager.RaceActiveLap.ToString() + "/" + RaceUIReference._RaceManager.RaceLaps.ToString();
            RaceText.text = RaceUIReference.strPlayerStanding + "/" + RaceUIReference.RacerList.Count.ToString();
            TimeText.text = RaceUIReference.FormatTime(RaceUIReference._RaceManager.TimeTotal, false, 2);
            // The "{0:0}" format rounds the speed to a whole number, so 87.6 shows as "88 KM/S".
            KmsText.text = string.Format("{0:0}", RaceUIReference.PlayerSpeed)+" KM/S";
        }
    }
}
