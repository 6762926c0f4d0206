/*
 * Switches among all cameras found in the scene by index, enabling only the chosen camera and its
 * AudioListener, and saves the index to UserInterface.CameraLocalIndex. Reverse holds camera 1 and
 * ReverseUp restores the previous one.
 */
using UnityEngine;
using System.Linq;
using System;

public class CameraManager : MonoBehaviour
{
   
    bool locked;

    Camera[] Cams;

    public int index;
    public int temp;

    public int Index
    {
        get
        {
            return index;
        }
        set
        {
            // Clamped to the camera range, so CamClicked past the last camera stays there; Cams
            // must already be filled by InvokedTime.
            index = Extensions.ClampValue(value, 0, Cams.Length - 1);
            UserInterface.CameraLocalIndex = index;
            IndexHasChanged();
        }
    }

    

    public void Reverse()
    {
        if (locked)
            return;

        locked = true;

        temp = Index;
        Index = 1;
    }

    public void ReverseUp()
    {
        Debug.Log(temp);
        Index = temp;
        locked = false;
    }

	public void CamClicked()
    {
        // From 0 it jumps to 2, passing over 1, the camera Reverse selects.
        if (Index == 0)
        {
            Index += 2;
            return;
        }

        Index++;
    }

    void Start()
    {
        Invoke("InvokedTime", 0.1f);
    }
    
    void InvokedTime()
    {
        Cams = FindObjectsOfType<Camera>();
        Index = UserInterface.CameraLocalIndex;
    }

    public void IndexHasChanged()
    {
        Cams.ToList().ForEach(t =>
        {
            t.enabled = Cams[Index] == t;

            t.GetComponent<AudioListener>().enabled = Cams[Index] == t;
        });
    }
}
