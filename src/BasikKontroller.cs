/*
 * Pressing BasikButton activates EnableObject; nothing here hides it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BasikKontroller : MonoBehaviour
{
    public Button BasikButton;
    public GameObject EnableObject;
    void Start()
    {
        BasikButton.onClick.AddListener(() =>
        {
            EnableObject.SetActive(true);
        });
    }

}
