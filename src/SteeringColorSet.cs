/*
 * Each child button stores its own position as UserInterface.SteeringColor and then calls
 * setMod.SetDireksiyon to apply it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SteeringColorSet : MonoBehaviour
{
    public SetMod setMod;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // A copy made on each pass, so every lambda keeps its own index rather than the last
            // value of the loop.
            int index = i;
            var child = transform.GetChild(index);
            var button = child.GetComponent<Button>();
            button.onClick.AddListener(() => SetColor(index));
        }
    }

    void SetColor(int y)
    {
        UserInterface.SteeringColor = y;
        setMod.SetDireksiyon();
    }
}
