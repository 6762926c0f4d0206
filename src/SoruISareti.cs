/*
 * Shows the assigned panel by activating it whenever PanelOpen is called.
 */
using UnityEngine;

public class SoruISareti : MonoBehaviour
{
    public GameObject panelOpen; 
    public void PanelOpen()
    {
        panelOpen.SetActive(true);
    }
}
