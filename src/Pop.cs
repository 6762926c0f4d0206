/*
 * While StartAnimation is set, moves the main texture's X offset forward by 0.125 each time a
 * countdown runs out, stepping through frames.
 */
using UnityEngine;

public class Pop : MonoBehaviour
{

    public bool StartAnimation;
    public bool ToLeft;
    public float offset;
    public float AnimationSpeed = 1f;
    public float intTimer = 1f;
    void Update()
    {
        if (StartAnimation)
        {
            intTimer -= Time.deltaTime;
            if (intTimer <= 0)
            {
                // The countdown restarts from AnimationSpeed, so that value is the number of
                // seconds between steps; the first step waits for the starting intTimer.
                intTimer = AnimationSpeed;
                offset += 0.125f;
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().material.mainTextureOffset.y);
            }

        }
    }
}
