/*
 * Initializes Unity Ads in test mode and, on 2 of every 15 starts on average, waits frame by frame
 * until an ad is ready and then shows it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class UnityADS_InterstitialObject : MonoBehaviour
{
    private void Start()
    {
        Advertisement.Initialize("54457", true);

        if(Random.Range(0, 15) < 2)
        {
            StartCoroutine(ShowAdWhenReady());
        }
    }

    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.isReady())
            yield return null;

        Advertisement.Show();
    }
}
