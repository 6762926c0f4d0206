/*
 * While enabled, hides whichever of EnabledCanvas were active, shows MyCanvas, and waits for the
 * Animator to leave HavaAtmaModu or for MyButton to be pressed. Either one restores those
 * canvases, hides MyCanvas and disables this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class AnimationCameraController : MonoBehaviour {

    private bool control;

    public Canvas[] EnabledCanvas;

    public GameObject MyCanvas;

    public Button MyButton;

    Animator anim;

    bool oneTime;

    List<Canvas> Addable = new List<Canvas>();

    void OnEnable()
    {
        anim = GetComponent<Animator>();

        MyCanvas.SetActive(true);

        oneTime = false;

        // Cleared on each enable so that only canvases active at this moment are brought back
        // later.
        Addable.Clear();
        foreach (var item in EnabledCanvas)
        {
            if (item.gameObject.activeSelf == true)
            {
                Addable.Add(item);
                item.gameObject.SetActive(false);
            }
        }
        
        MyButton.onClick.AddListener(() =>
        {
            AnimationIsEnded();
        });
    }

    void Update()
    {
        // Checked on layer 0 every frame; leaving the state ends the sequence just as the button
        // would.
        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("HavaAtmaModu"))
        {
            AnimationIsEnded();
        }
    }

    private void AnimationIsEnded()
    {
        MyButton.onClick.RemoveAllListeners();

        // Stops the restore from running twice when the button and the state check both fire;
        // OnEnable resets it.
        if (!oneTime)
        {
            foreach (var item in EnabledCanvas)
            {
                if (Addable.Contains(item))
                {
                    item.gameObject.SetActive(true);
                }
            }

            MyCanvas.SetActive(false);

            oneTime = true;

            gameObject.SetActive(false);
        }
    }
}
