/*
 * Redeems a code typed into an input field. Codes in a fixed list add 100 to UserInterface.Money,
 * show the Win object and close the panel. Any other text puts a message into errorText.
 */
using UnityEngine;
using UnityEngine.UI;
public class YukluAltinPanel : MonoBehaviour
{
    public InputField num;
    public GameObject Win;
    public Text errorText;

    public void Buy()
    {

        // Empty input returns at once, leaving any earlier warning in place.
        if (string.IsNullOrEmpty(num.text))
        {
            return;
        }

        if (num.text == "adminC" || num.text == "4766" || num.text == "9578" || num.text == "8657" || num.text == "1900" || num.text == "7568" || num.text == "8759" || num.text == "5505")
        {
            // Every listed code except adminC is saved as a PlayerPrefs key, so it works only once
            // while that key exists; adminC is never saved.
            if (num.text != "adminC")
            {
                if (PlayerPrefs.HasKey(num.text))
                {
                    Warning("Daha önce kullandığınız bir numara girdiniz!");
                    return;
                }
                else
                {
                    Win.SetActive(true);
                    // The key is written before the field is cleared, because num.text is itself
                    // the key.
                    PlayerPrefs.SetString(num.text, "ok");
                    num.text = string.Empty;
                    UserInterface.Money += 100;
                    Close();
                }
            }
            else
            {
                Win.SetActive(true);
                num.text = string.Empty;
                UserInterface.Money += 100;
                Close();
            }
        }
        else
        {
            Warning("Geçersiz numara..");
        }
    }

    public void Close()
    {
        // Deactivates only this panel's own GameObject.
        this.gameObject.SetActive(false);
    }

    public void Warning(string text)
    {
        errorText.text = text;
    }
}
