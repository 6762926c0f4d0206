/*
 * Makes this button a one-time purchase. A press with enough money deducts Price and records Key
 * in PlayerPrefs, and the panel then destroys itself, as it does at start once the key exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BuyPanel : MonoBehaviour {

    public int Key;
    public int Price;
    public Text priceText;

    void Start()
    {
        Check();

        if (priceText != null)
        {
            priceText.text = Price.ToString();
        }

        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (UserInterface.Money >= Price)
            {
                UserInterface.Money -= Price;

                PlayerPrefs.SetInt(Key.ToString(), 1);
                Check();
            }
        });
    }

    public void Check()
    {
        // Any saved value counts; only the key's presence matters.
        if (PlayerPrefs.HasKey(Key.ToString()))
        {
            Destroy(gameObject);
        }
    }
}
