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
            // Copy per pass so each button keeps its own index instead of the final loop value.
            int kk = i;
            var may = transform.GetChild(kk);
            var buttons = may.GetComponent<Button>();
            buttons.onClick.AddListener(() => SetColor(kk));
        }
    }

    void SetColor(int y)
    {
        UserInterface.SteeringColor = y;
        setMod.SetDireksiyon();
    }
}
