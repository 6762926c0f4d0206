/*
 * Runs an engineer shop: each child of this object is one item whose Buy, Use and IsUsing buttons
 * are gathered into a ButtonPackage. Purchases are saved as PlayerPrefs keys Engineer plus index,
 * and the item in use as the single Eng value. After each purchase or selection, Check reads those
 * keys back and shows Buy, Use or IsUsing for each item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// Holds one item's three buttons; each state method shows exactly one of them, and CloseOff shows
/// none.
/// </summary>
public class ButtonPackage
{
    public Button Buy;
    public Button IsUsing;
    public Button Use;
    public int Price;

    public void CloseOff()
    {
        Buy.gameObject.SetActive(false);
        IsUsing.gameObject.SetActive(false);
        Use.gameObject.SetActive(false);
    }

    public void IsBuyedAndNotUsed()
    {
        Buy.gameObject.SetActive(false);
        IsUsing.gameObject.SetActive(false);
        Use.gameObject.SetActive(true);
    }

    public void IsBuyedAndIsUsed()
    {
        Buy.gameObject.SetActive(false);
        IsUsing.gameObject.SetActive(true);
        Use.gameObject.SetActive(false);
    }

    public void IsNotBuyed()
    {
        Buy.gameObject.SetActive(true);
        IsUsing.gameObject.SetActive(false);
        Use.gameObject.SetActive(false);
    }
}

public class CarEnginneer : MonoBehaviour
{
    public List<ButtonPackage> ListOfButtonPackage = new List<ButtonPackage>();

    public static bool HasUse(int i)
    {
        // GetInt returns 0 for a missing key, so before any choice item 0 counts as in use once it
        // is bought.
        return PlayerPrefs.GetInt("Eng") == i;
    }

    public static void SetUse(int i)
    {
        PlayerPrefs.SetInt("Eng", i);
    }

    public static bool HasBuyed(int i)
    {
        return PlayerPrefs.HasKey("Engineer" + i);
    }

    public static void SetBuy(int i)
    {
        PlayerPrefs.SetInt("Engineer" + i, 1);
    }

	void Start ()
    {
        Initialize();
        Check();
	}

    public void Initialize()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var t = transform.GetChild(i);

            // Child layout is fixed: index 4 is Buy, 6 Use, 7 IsUsing and 3 the price Text. Price
            // rises by 300 per item, giving 300, 600, 900.
            ListOfButtonPackage.Add(
                new ButtonPackage
                {
                    Buy = t.GetChild(4).GetComponent<Button>(),
                    IsUsing = t.GetChild(7).GetComponent<Button>(),
                    Use = t.GetChild(6).GetComponent<Button>(),
                    Price = (i + 1) * 300
                }
            );

            if (t.GetChild(3).GetComponent<Text>())
            {
                t.GetChild(3).GetComponent<Text>().text = ListOfButtonPackage[i].Price.ToString();
            }

            // A fresh copy on each pass, so each listener keeps its own item index rather than the
            // loop variable's final value.
            int u = i;

            ListOfButtonPackage[u].Buy.onClick.AddListener(() =>
            {
                if (UserInterface.Money >= ListOfButtonPackage[u].Price)
                {
                    UserInterface.Money -= ListOfButtonPackage[u].Price;
                    SetBuy(u);
                    Check();
                }
            });

            ListOfButtonPackage[u].Use.onClick.AddListener(() =>
               {
                   SetUse(u);
                   Check();
               });
        }
    }

    public void Check()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Bought but not in use shows Use, bought and in use shows IsUsing, and anything not
            // bought shows Buy.
            if (HasBuyed(i) && !HasUse(i))
            {
                ListOfButtonPackage[i].IsBuyedAndNotUsed();
            }
            else if (HasBuyed(i) && HasUse(i))
            {
                ListOfButtonPackage[i].IsBuyedAndIsUsed();
            }
            else
            {
                ListOfButtonPackage[i].IsNotBuyed();
            }
        }
    }
}
