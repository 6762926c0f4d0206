/*
 * Shows the stored best total speed and the shortest finish time in two text fields when the
 * screen starts. The time is formatted through UserInterface's FormatTime extension.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuIstatislik : MonoBehaviour {
    public Text EnYuksekToplamHiz, EnKisaBitirmeSuresi;
    // Use this for initialization
    void Start () {
        EnYuksekToplamHiz.text = UserInterface.BestUserSpeed.ToString();
        EnKisaBitirmeSuresi.text = UserInterface.BestUserTime.FormatTime(true, 2f);
    }
}
