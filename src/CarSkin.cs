/*
 * Each child button of this object, when pressed, stores its own child index as
 * UserInterface.ColorOfSkin and has SetModify apply the material.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CarSkin : MonoBehaviour
{
    public SetMod SetModify;

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform trans = transform.GetChild(i);

            int u = i;

            trans.GetComponent<Button>().onClick.AddListener(() =>
            {
                UserInterface.ColorOfSkin = u;
                SetModify.SetMaterial();
            });
        }
    }

}
