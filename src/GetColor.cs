/*
 * Paints the listed car mesh materials with the player's saved car color when the scene starts. It
 * also tints the optional glass object with the saved glass color.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetColor : MonoBehaviour {
    public GameObject Cam;
    public List<ChangeColorObj> ChangeColor = new List<ChangeColorObj>();
    void Start () {
        foreach (ChangeColorObj i in ChangeColor)
        {

            // Index selects which material slot of that object's MeshRenderer gets the car color.
            i.Object.GetComponent<MeshRenderer>().materials[i.Index].color = UserInterface.GetCarColor(UserInterface.CarColor);
        }
        if (Cam != null)
        {
            // The glass is always the fourth material (index 3). It gets an alpha of 0.1, keeping
            // only the RGB of the saved glass color.
            Cam.GetComponent<MeshRenderer>().materials[3].color = new Color(UserInterface.GlassColor.r, UserInterface.GlassColor.g, UserInterface.GlassColor.b, .1f);
        }
    }
}
