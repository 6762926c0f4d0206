/*
 * Holds five colors, one per message kind. It is serializable so Unity can store it as a field of
 * a component.
 */
using UnityEngine;

[System.Serializable]
public class Header
{
    public Color Error;
    public Color Stop;
    public Color Question;
    public Color Warning;
    public Color Information;
}
