/*
 * Scrolls the renderer's main texture sideways while StartAnimation is set. Each physics step, the
 * X offset is taken from game time times AnimationSpeed and negated when ToLeft is set; Y is left
 * as it was.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour {

    public bool StartAnimation;
    public bool ToLeft;
    public float offset;
    public float AnimationSpeed = 1f;

    void FixedUpdate()
    {
        if(StartAnimation)
        {
            // The offset is computed fresh, not added to: at Time.time 3 and speed 0.5 it is 1.5,
            // or -1.5 when ToLeft.
            offset = Time.time * AnimationSpeed;
            if (ToLeft)
            {
                offset = offset * -1;
            }

            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().material.mainTextureOffset.y);

            if (offset >= 10f || offset <= -10f)
            {
                offset = 0;
            }
        }
    }

}
