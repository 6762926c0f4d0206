/*
 * Holds an inspector-editable list pairing each GameObject with an integer index.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
[Serializable]
public class ChangeColorObj
{
    public GameObject Object;
    public int Index;
}

public class ColorManager : MonoBehaviour
{
    public List<ChangeColorObj> ChangeColorObject = new List<ChangeColorObj>();
}
