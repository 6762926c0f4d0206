/*
 * Shows the purchase panel for parking mode. It displays the price, lets the player buy once with
 * in-game money, and records the purchase in PlayerPrefs under ParkModu. Escape or Close hides
 * Panel, NotMoney dismisses the error panel, and the bought state swaps the buy controls for the
 * bought panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingPanel : MonoBehaviour
{
    public Button Buy;
    public Button LikeOnFacebook;
    public GameObject IfISbuyPanel;
    public GameObject IfIsNotBuyPanel;
    public GameObject LevelsPanel;
    public Text priceText;
    public Image priceIcon;
    public GameObject ErrorPanel;
    public Button NotMoney;
    public int price;
    public Button Close;
    public bool isBuy;
    public GameObject Panel;
    private void Kapat()
    {
        Panel.SetActive(false);
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Kapat();
        }
    }
    void OnEnable()
    {
        // Buying runs OnEnable again, so the listeners are set anew each time instead of stacking.
        Close.onClick.RemoveAllListeners();
        NotMoney.onClick.RemoveAllListeners();
        Buy.onClick.RemoveAllListeners();
        LikeOnFacebook.onClick.RemoveAllListeners();
        Close.onClick.AddListener(() => Kapat());

        NotMoney.onClick.AddListener(() =>
        {
            ErrorPanel.gameObject.SetActive(false);
        });

        priceText.text = price.ToString();

        // Any stored ParkModu value counts as bought, since only the key's presence is checked.
        if (PlayerPrefs.HasKey("ParkModu"))
        {
            IfISbuyPanel.gameObject.SetActive(true);
            Buy.gameObject.SetActive(false);
            IfIsNotBuyPanel.gameObject.SetActive(false);
            priceText.gameObject.SetActive(false);
            priceIcon.gameObject.SetActive(false);
        }

        Buy.onClick.AddListener(() =>
        {
            // A purchase needs Money at least equal to price. With Money 500 and price 300, Money
            // drops to 200 and the key is set.
            if (UserInterface.Money >= price)
            {
                if (!isBuy)
                {
                    isBuy = true;
                    UserInterface.Money -= price;
                    PlayerPrefs.SetInt("ParkModu", 1);
                    // Running OnEnable again redraws the panel in its bought state, which hides
                    // Buy and the price.
                    OnEnable();
                }
            }
            else
            {
                if (!isBuy)
                {
                    ErrorPanel.SetActive(true);
                }
            }
        });

        LikeOnFacebook.onClick.AddListener(() =>
        {
            Application.OpenURL("http://social.example/driftgame");
        });
    }
}
