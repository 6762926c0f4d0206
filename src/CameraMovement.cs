/*
 * Moves a camera between preset viewpoints, each pairing a position object with a look-at target.
 * Next, Previous and the Space key change Index, and Update eases the camera toward the selected
 * entry every frame.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class CameraMovementObject
{
    public GameObject Camera;
    public GameObject Target;
}
public class CameraMovement : MonoBehaviour
{
    public GameObject CanvasObject;
    public GameObject OtherObject;
    public List<CameraMovementObject> Movements;

    int index = 0;
    public int Index
    {
        get
        {
            return index;
        }

        set
        {
            // Out-of-range values wrap around: with three entries, 3 becomes 0 and -1 becomes 2,
            // so Next and Previous cycle endlessly.
            int firstIndex = 0;

            if (value>Movements.Count-1)
            {
                firstIndex = 0;
            }
            else if (value<0)
            {
                firstIndex = Movements.Count - 1;
            }
            else
            {
                firstIndex = value;
            }
            index = firstIndex;
        }
    }

    public void Next()
    {
        Index++;
    }

    public void Previous()
    {
        Index--;
    }

    void Update()
    {
        // The canvas shows only at the first viewpoint, and only while OtherObject is hidden.
        CanvasObject.SetActive(Index == 0 && !OtherObject.activeSelf);
        // Movements needs at least one entry, or this indexing throws.
        transform.position = Vector3.Slerp(transform.position, Movements[Index].Camera.transform.position, 3 * Time.deltaTime);
        transform.LookAt(Movements[Index].Target.transform);

        if (Input.GetKeyDown(KeyCode.Space))
        {
            Index++;
        }
    }
}
