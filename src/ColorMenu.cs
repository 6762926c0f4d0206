/*
 * Tints material slot 3 of Cam's MeshRenderer with UserInterface.GlassColor at alpha 0.2. This
 * happens once in Awake and again whenever a child button of ColorPanel picks a new color by its
 * child index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class ColorMenu : MonoBehaviour
{
    public GameObject ColorPanel;

    public UnityEngine.UI.Button[] ColorButtons;

    public GameObject Cam;

    void Awake()
    {
        ChangeColor();
    }

    void Start()
    {
        ColorButtons = new Button[ColorPanel.transform.childCount + 1];

        for (int i = 0; i < ColorPanel.transform.childCount; i++)
        {

            int j = i;

            ColorButtons[i] = ColorPanel.transform.GetChild(i).GetComponent<Button>();

            ColorButtons[i].onClick.AddListener(() => {

                UserInterface.GlassColor = UserInterface.GetColor(j);
                ChangeColor();
            });
        }
    }

    void ChangeColor()
    {
        // Only RGB come from GlassColor; alpha is fixed at 0.2.
        Cam.GetComponent<MeshRenderer>().materials[3].color = new Color(UserInterface.GlassColor.r, UserInterface.GlassColor.g, UserInterface.GlassColor.b, 0.2f);
    }
}
