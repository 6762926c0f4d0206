/*
 * Keeps a Text in step with UserInterface.Money. It writes the amount once in Start, then again on
 * each MoneyChanged event until RemoveChanged unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AltinViewer : MonoBehaviour {

    public Text moneyText;
	
	void Start ()
	{
        MoneyHasChanged();
        UserInterface.MoneyChanged += MoneyHasChanged;
	}

    public void MoneyHasChanged()
    {
        if (moneyText != null)
        {
            moneyText.text = UserInterface.Money.ToString();
        }
        else
        {
            // The Text is looked up only when none was assigned, then kept, so later calls skip
            // the search.
            moneyText = GameObject.FindWithTag("Altin").transform.GetChild(1).GetComponent<Text>();
            moneyText.text = UserInterface.Money.ToString();
        }
    }

    public void RemoveChanged()
    {
        UserInterface.MoneyChanged -= MoneyHasChanged;
    }
}
