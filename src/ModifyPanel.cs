/*
 * Builds five UI buttons at start. Each button shows sprite xh through its own Image and sp
 * through a child Image, and is then placed under this object.
 */
using UnityEngine;

public class ModifyPanel : MonoBehaviour
{
    public Sprite sp, xh;
    void Start()
    {
        for (int s = 0; s < 5; s++)
        {
            var go = new GameObject();
            go.transform.parent = go.transform;
            go.AddComponent<RectTransform>();
            go.AddComponent<UnityEngine.UI.Button>();
            var image = go.AddComponent<UnityEngine.UI.Image>();
            image.sprite = xh;

            // As a child, this image draws over the button's own background image.
            var go1 = new GameObject();
            go1.transform.parent = go.transform;
            go1.AddComponent<RectTransform>();
            var image1 = go1.AddComponent<UnityEngine.UI.Image>();
            image1.sprite = sp;
            go.transform.parent = this.gameObject.transform;
        }
    }
}
