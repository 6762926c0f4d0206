/*
 * On start, writes a stored record into a Text, chosen by RekorType: the formatted best time, or
 * the best speed with a KM/S suffix.
 */
using UnityEngine;
using UnityEngine.UI;

public enum RekorType
{
    EnKisaSure,
    EnYuksekHiz
}
public class RekorWriter : MonoBehaviour
{
    public RekorType RekorType;
    public Text StrText;

    void Start()
    {
        if (RekorType == RekorType.EnKisaSure)
        {
            StrText.text = UserInterface.BestUserTime.FormatTime(true, 2f);
        }
        else if (RekorType == RekorType.EnYuksekHiz)
        {
            StrText.text = UserInterface.BestUserSpeed + " KM/S";
        }
    }
}
