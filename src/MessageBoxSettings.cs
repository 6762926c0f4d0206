/*
 * The settings asset that MessageBox loads from Resources, holding the dialog prefab, the icon
 * sprites, the colors and the button label texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MessageBoxButtonIcon
{
    public Sprite Error;
    public Sprite Stop;
    public Sprite Question;
    public Sprite Warning;
    public Sprite Information;
}

[Serializable]
public class MessageBoxStyle
{
    public Color Background;
    public Header Header;
}

[Serializable]
public class MessageBoxText
{
    public string OKText,
    CancelText,
    IgnoreText,
    AbortText,
    RetryText,
    YesText,
    NoText;
}

public class MessageBoxSetting : ScriptableObject
{
    /// <summary>
    /// Must carry a MessageBoxInitializer component, or Show logs an error and stops.
    /// </summary>
    public GameObject MessageObject;
    public MessageBoxButtonIcon MessageIcons;
    public MessageBoxStyle MessageStyle;
    public MessageBoxText MessageTexts;
}
