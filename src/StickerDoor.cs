/*
 * Each child button sets UserInterface.StickerIndex to its child position and then calls
 * menuModify.SetSticker to apply it.
 */
using UnityEngine;
using UnityEngine.UI;
public class StickerDoor : MonoBehaviour
{
    public SetMod menuModify;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            // secim is a copy made on each pass, so each handler keeps its own index.
            var secim = i;
            var button = child.GetComponent<Button>();
            button.onClick.AddListener(() =>
            {
                UserInterface.StickerIndex = secim;
                menuModify.SetSticker();
            });
        }
    }
}
