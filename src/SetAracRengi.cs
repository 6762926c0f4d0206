/*
 * Recolors a car's configured mesh materials from the shared UserInterface color choices, and
 * wires each child button to pick a body color by its position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetAracRengi : MonoBehaviour
{
    public SetMod setMod;
    public List<ChangeColorObj> ChangeColor = new List<ChangeColorObj>();

    /// <summary>
    /// Body color goes on each entry, each followed by a TamponPower refresh; from index 3 on, a
    /// set spoiler index colors that entry instead and ends the loop.
    /// </summary>
    void ChangedColor()
    {
        for (int x = 0; x < ChangeColor.Count; x++)
        {
            if (x > 2 && UserInterface.SpoilerColorIndex != -1)
            {
                ChangeColor[x].Object.GetComponent<MeshRenderer>().materials[ChangeColor[x].Index].color = UserInterface.GetCarColor(UserInterface.SpoilerColorIndex);
                return;
            }

            ChangeColor[x].Object.GetComponent<MeshRenderer>().materials[ChangeColor[x].Index].color = UserInterface.GetCarColor(UserInterface.CarColor);
            setMod.SetTamponPower();
        }
    }
    void OnEnable()
    {
        ChangedColor();
        for (int x = 0; x < transform.childCount; x++)
        {
            // Per-iteration copy; capturing x itself would make every button set CarColor to
            // childCount.
            var index = x;
            // Set anew on each enable, so a reopened panel runs each click once.
            transform.GetChild(x).GetComponent<Button>().onClick.RemoveAllListeners();
            transform.GetChild(x).GetComponent<Button>().onClick.AddListener(delegate
            {
                UserInterface.CarColor = index;
                ChangedColor();
            });
        }
    }
}
