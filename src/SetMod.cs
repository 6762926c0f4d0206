/*
 * Applies the customization values held on UserInterface to a car's parts: colors for bumpers,
 * wheels, steering pieces, skin and spoilers, plus which sticker and which TamponPower object is
 * visible. Start runs the setters once, a reduced set when onlyDireksiyon is on and all of them
 * otherwise, and SetAracRengi calls SetTamponPower again after a body color change.
 */
using UnityEngine;

[System.Serializable]
public class WheellObj
{
    public GameObject[] Obj;
    public int MaterialOfIndex;
}
public class SetMod : MonoBehaviour
{
    public GameObject HandLeft;
    public GameObject HandRight;

    public Camera camera;
    public bool onlyDireksiyon;
    public GameObject[] TamponPower;
    public GameObject[] StickerObject;
    public GameObject MaterialOfSkin;
    public GameObject[] AllSpoilerObject;
    public GameObject[] AllKilifObject;
    public GameObject[] AllDireksiyonInObject;
    public WheellObj[] AllWWhels;
    public GameObject[] Tampon;
    /// <summary>
    /// Every object takes the body color, but only the one whose position equals
    /// UserInterface.TamponPower stays active; an out-of-range value leaves all of them hidden.
    /// </summary>
    public void SetTamponPower()
    {
        for (int x = 0; x < TamponPower.Length; x++)
        {
            TamponPower[x].GetComponent<MeshRenderer>().materials[0].color = UserInterface.GetCarColor(UserInterface.CarColor);
            TamponPower[x].SetActive(UserInterface.TamponPower == x);
        }
    }
    public void SetWheels()
    {
        foreach (var item in AllWWhels)
        {
            foreach (var item2 in item.Obj)
            {
                item2.GetComponent<MeshRenderer>().materials[item.MaterialOfIndex].color = UserInterface.GetCarColor(UserInterface.WheelsColor);
            }
        }
    }
    void Update()
    {
        // Both hands are shown only while the camera is enabled, rechecked every frame.
        if(HandLeft != null)
        {
            HandLeft.gameObject.SetActive(camera.GetComponent<Camera>().enabled);
            HandRight.gameObject.SetActive(camera.GetComponent<Camera>().enabled);
        }
    }
    public void SetTampon()
    {
        foreach (var item in Tampon)
        {
            item.GetComponent<MeshRenderer>().materials[0].color = UserInterface.GetCarColor(UserInterface.TamponColor);
        }
    }

    public void SetDireksiyon()
    {
        foreach (var item in AllDireksiyonInObject)
        {
            item.GetComponent<MeshRenderer>().materials[0].color = UserInterface.GetCarColor(UserInterface.SteeringColor);
        }
        foreach (var item in AllKilifObject)
        {
            item.GetComponent<MeshRenderer>().materials[0].color = UserInterface.GetCarColor(UserInterface.SteeringColor);
        }
    }
    void Start()
    {
        if (onlyDireksiyon)
        {
            SetTampon();
            SetDireksiyon();
            SetTamponPower();
            return;
        }

        SetTamponPower();
        SetWheels();
        SetTampon();
        SetDireksiyon();
        SetSticker();
        SetMaterial();
        // Invoked by name 0.05 s later, so the method name must stay in sync; only spoilers active
        // at that moment get recolored.
        Invoke("SetSpoilerColor", 0.05f);
    }
    public void SetMaterial()
    {
        MaterialOfSkin.GetComponent<MeshRenderer>().materials[0].color = UserInterface.GetCarColor(UserInterface.ColorOfSkin);
    }
    public void SetSticker()
    {
        foreach (var item in StickerObject)
        {
            item.SetActive(false);
        }
        // Hiding all and then showing one leaves exactly one sticker visible; StickerIndex must be
        // within the array.
        StickerObject[UserInterface.StickerIndex].SetActive(true);
    }
    public void SetSpoilerColor()
    {
        for (int x = 0; x < AllSpoilerObject.Length; x++)
        {
            // A SpoilerColorIndex of -1 means no spoiler color is chosen, so materials are left as
            // they are.
            if (AllSpoilerObject[x].activeSelf && UserInterface.SpoilerColorIndex != -1)
                AllSpoilerObject[x].GetComponent<MeshRenderer>().materials[0].color = UserInterface.GetCarColor(UserInterface.SpoilerColorIndex);
        }
    }
}
