/*
 * Shows a dialog built from the prefab in the loaded settings. Show instantiates the prefab and
 * disables each canvas it found except those passed in without. It then fills the button labels,
 * enables the buttons for the requested set and styles the header and icon by icon type. A click
 * on any button raises the registered OnClick handler with that button's object and its
 * DialogResult, re-enables the collected canvases outside without, and destroys the dialog.
 * Settings are loaded once by the static constructor, so the asset must exist before Show is used.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first argument is the clicked button's GameObject; the second is the result that button
/// stands for.
/// </summary>
public delegate void MessageBoxEventHandler(object gameObject, DialogResult btn);

public enum DialogResult
{
    OK, Cancel, Ignore, Retry, Abort, No, Yes
}
[Serializable]
public enum MessageBoxButtons
{
    /// <summary>
    /// Each value selects which buttons Show enables; for example, YesNoCancel enables Cancel, No
    /// and Yes.
    /// </summary>
    OK,OKCancel, AbortRetryIgnore, YesNoCancel, YesNo, RetryCancel
}
public enum MessageBoxIcon
{
    /// <summary>
    /// None has no case in Show's icon switch, so the prefab's own sprite and header color are
    /// kept.
    /// </summary>
    Error, Stop, Question, Warning, Information, None
}
public static class MessageBox
{
    /// <summary>
    /// Loaded from Resources under the name "Settings"; it stays null if no such asset is found.
    /// </summary>
    public static MessageBoxSetting Setting;

    /// <summary>
    /// Remembers the handler last added through OnClick, so the next add can remove it first.
    /// </summary>
    static event MessageBoxEventHandler temp;
    static event MessageBoxEventHandler onClick;
    /// <summary>
    /// Adding keeps only the newest handler. For example, after adding A and then B, only B is
    /// raised on a click. Remove takes out whatever handler is passed.
    /// </summary>
    public static event MessageBoxEventHandler OnClick
    {
        add
        {
            if (temp != null)
                onClick -= temp;
            temp = value;
            onClick += temp;
        }
        remove
        {
            onClick -= value;
        }
    }

    /// <summary>
    /// Runs once before MessageBox is first used; a missing asset is only logged here.
    /// </summary>
    static MessageBox()
    {
        Setting = Resources.Load<MessageBoxSetting>("Settings");
        if (Setting == null)
        {
            Debug.LogError("Settings file not found! \n Resources/Setting*");
            return;
        }
    }

    /// <summary>
    /// Returns right after building the dialog; the choice arrives later through OnClick. Canvases
    /// listed in without stay enabled while the dialog is open.
    /// </summary>
    public static void Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Error, Canvas[] without = null)
    {
        // Collected before the dialog is instantiated, so the dialog's own canvas is not in the
        // list and stays visible. The click handlers reuse this same array to restore the
        // canvases.
        Canvas[] otherCanvas = GameObject.FindObjectsOfType<Canvas>();

        GameObject gm = GameObject.Instantiate(Setting.MessageObject);
        var initializer = gm.GetComponent<MessageBoxInitializer>();
        // Returns before any canvas is disabled.
        if (initializer == null)
        {
            Debug.LogError("MessageBoxInitializer is not found in the MessageObject");
            return;
        }
        foreach (Canvas cv in otherCanvas)
        {
            if (without != null)
            {
                if (!without.Contains(cv))
                    cv.enabled = false;
            }
            else
                cv.enabled = false;

        }

        Sprite sp = null;
        initializer.MB_OK.text = Setting.MessageTexts.OKText;
        initializer.MB_No.text = Setting.MessageTexts.NoText;
        initializer.MB_Ignore.text = Setting.MessageTexts.IgnoreText;
        initializer.MB_Retry.text = Setting.MessageTexts.RetryText;
        initializer.MB_Yes.text = Setting.MessageTexts.YesText;
        initializer.MB_Cancel.text = Setting.MessageTexts.CancelText;
        initializer.MB_Abort.text = Setting.MessageTexts.AbortText;
        // Hides all seven buttons, so only those enabled by the switch below are shown.
        initializer.AllFalse();

        switch (buttons)
        {
            case MessageBoxButtons.OK:
                initializer.MB_OKObject.SetActive(true);
                break;
            case MessageBoxButtons.OKCancel:
                initializer.MB_OKObject.SetActive(true);
                initializer.MB_CancelObject.SetActive(true);
                break;
            case MessageBoxButtons.AbortRetryIgnore:
                initializer.MB_AbortObject.SetActive(true);
                initializer.MB_RetryObject.SetActive(true);
                initializer.MB_IgnoreObject.SetActive(true);
                break;
            case MessageBoxButtons.YesNoCancel:
                initializer.MB_CancelObject.SetActive(true);
                initializer.MB_NoObject.SetActive(true);
                initializer.MB_YesObject.SetActive(true);
                break;
            case MessageBoxButtons.YesNo:
                initializer.MB_NoObject.SetActive(true);
                initializer.MB_YesObject.SetActive(true);
                break;
            case MessageBoxButtons.RetryCancel:
                initializer.MB_RetryObject.SetActive(true);
                initializer.MB_CancelObject.SetActive(true);
                break;
        }

        // All seven buttons get a listener, hidden ones included. Each new dialog instance gets
        // fresh listeners, so they never stack.
        initializer.MB_AbortObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            // The handler runs before the canvases come back and the dialog is destroyed, so it
            // can still use the button object it receives.
            if(onClick!=null)
                onClick(initializer.MB_AbortObject, DialogResult.Abort);

            foreach (Canvas cv in otherCanvas)
            {
                if (without == null || !without.Contains(cv))
                    cv.enabled = true;
            }

            // The whole dialog instance is removed, so a new Show always starts from a fresh copy
            // of the prefab.
            GameObject.Destroy(gm);
        });

        initializer.MB_CancelObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            if (onClick != null)
                onClick(initializer.MB_CancelObject, DialogResult.Cancel);

            foreach (Canvas cv in otherCanvas)
            {
                if (without == null || !without.Contains(cv))
                    cv.enabled = true;
            }
            GameObject.Destroy(gm);
        });

        initializer.MB_IgnoreObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            if (onClick != null)
                onClick(initializer.MB_IgnoreObject, DialogResult.Ignore);

            foreach (Canvas cv in otherCanvas)
            {
                if (without == null || !without.Contains(cv))
                    cv.enabled = true;
            }
            GameObject.Destroy(gm);
        });

        initializer.MB_NoObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            if (onClick != null)
                onClick(initializer.MB_NoObject, DialogResult.No);

            foreach (Canvas cv in otherCanvas)
            {
                if (without == null || !without.Contains(cv))
                    cv.enabled = true;
            }
            GameObject.Destroy(gm);
        });

        initializer.MB_OKObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            if (onClick != null)
                onClick(initializer.MB_OKObject, DialogResult.OK);

            foreach (Canvas cv in otherCanvas)
            {
                if (without == null || !without.Contains(cv))
                    cv.enabled = true;
            }
            GameObject.Destroy(gm);
        });

        initializer.MB_RetryObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            if (onClick != null)
                onClick(initializer.MB_RetryObject, DialogResult.Retry);

            foreach (Canvas cv in otherCanvas)
            {
                if (without == null || !without.Contains(cv))
                    cv.enabled = true;
            }
            GameObject.Destroy(gm);
        });

        initializer.MB_YesObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            if (onClick != null)
                onClick(initializer.MB_YesObject, DialogResult.Yes);

            foreach (Canvas cv in otherCanvas)
            {
                if (without == null || !without.Contains(cv))
                    cv.enabled = true;
            }
            GameObject.Destroy(gm);
        });

        // Picks the sprite and header color for the icon type; for None, sp stays null and the
        // header keeps its prefab color.
        switch (icon)
        {
            case MessageBoxIcon.Error:
                sp = Setting.MessageIcons.Error;
                initializer.Header.color = Setting.MessageStyle.Header.Error;
                break;
            case MessageBoxIcon.Information:
                sp = Setting.MessageIcons.Information;
                initializer.Header.color = Setting.MessageStyle.Header.Information;
                break;
            case MessageBoxIcon.Question:
                sp = Setting.MessageIcons.Question;
                initializer.Header.color = Setting.MessageStyle.Header.Question;
                break;
            case MessageBoxIcon.Stop:
                sp = Setting.MessageIcons.Stop;
                initializer.Header.color = Setting.MessageStyle.Header.Stop;
                break;
            case MessageBoxIcon.Warning:
                sp = Setting.MessageIcons.Warning;
                initializer.Header.color = Setting.MessageStyle.Header.Warning;
                break;
        }
        // A null sprite, from None or an empty slot in the settings, leaves the prefab's icon in
        // place.
        if (sp != null)
            initializer.Icon.sprite = sp;

        // The background color applies for every icon type.
        initializer.Body.color = Setting.MessageStyle.Background;

        initializer.Content.text = text;
        initializer.HeaderText.text = caption;
    }
}
