/*
 * Holds the parts of the dialog prefab that MessageBox.Show fills in: the header and body images,
 * the caption and content text, the icon, and one label Text per button. Each Object property
 * returns its label's parent, so the prefab must nest each button label directly under its button
 * object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxInitializer : MonoBehaviour
{
    public Image Header;
    public Image Body;
    public Text HeaderText, Content;
    public Text MB_OK, MB_Cancel, MB_Ignore, MB_Retry, MB_Abort, MB_No;
    public Image Icon;
    public Text MB_Yes;

    /// <summary>
    /// This parent object is the one that is shown or hidden, and it must carry the Button
    /// component Show looks up.
    /// </summary>
    public GameObject MB_OKObject
    {
        get
        {
            return MB_OK.transform.parent.gameObject;
        }
    }

    public GameObject MB_CancelObject
    {
        get
        {
            return MB_Cancel.transform.parent.gameObject;
        }
    }

    public GameObject MB_IgnoreObject
    {
        get
        {
            return MB_Ignore.transform.parent.gameObject;
        }
    }

    public GameObject MB_RetryObject
    {
        get
        {
            return MB_Retry.transform.parent.gameObject;
        }
    }

    public GameObject MB_AbortObject
    {
        get
        {
            return MB_Abort.transform.parent.gameObject;
        }
    }

    public GameObject MB_NoObject
    {
        get
        {
            return MB_No.transform.parent.gameObject;
        }
    }

    public GameObject MB_YesObject
    {
        get
        {
            return MB_Yes.transform.parent.gameObject;
        }
    }

    /// <summary>
    /// Hides all seven buttons; Show calls this before enabling only the requested set.
    /// </summary>
    public void AllFalse()
    {
        List<GameObject> list = new List<GameObject>();
        list.Add(MB_OKObject);
        list.Add(MB_CancelObject);
        list.Add(MB_YesObject);
        list.Add(MB_IgnoreObject);
        list.Add(MB_RetryObject);
        list.Add(MB_AbortObject);
        list.Add(MB_NoObject);

        list.ForEach(y => y.SetActive(false));
    }
}
