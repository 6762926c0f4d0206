/*
 * Inspector-editable holder for an array of wheel objects.
 */
using UnityEngine;

[System.Serializable]
public class WheelObject
{
    public GameObject[] Wheels;
}
