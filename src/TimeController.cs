/*
 * Drains three star images one at a time, third star first, at rates rising from 0.03 to 0.07 per
 * second. Once all three are empty it flags the game as over.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour
{
    public Image Star1, Star2, Star3;

    private bool gameIsOver;

    void Update()
    {
        // Image clamps fillAmount to 0..1, so it reaches exactly 0; a full Star3 lasts about 33
        // seconds.
        if (Star3.fillAmount != 0)
        {
            Star3.fillAmount -= 0.03f * Time.deltaTime;
        }
        else if (Star2.fillAmount != 0)
        {
            Star2.fillAmount -= 0.05f * Time.deltaTime;
        }
        else if (Star1.fillAmount != 0)
        {
            Star1.fillAmount -= 0.07f * Time.deltaTime;
        }
        else if (!gameIsOver)
        {
            GameOver();
        }
    }

    /// <summary>
    /// Only sets the flag, and Update checks that flag, so this runs once.
    /// </summary>
    void GameOver()
    {
        gameIsOver = true;
    }
}
