/*
 * Close deactivates the assigned object; it hides it rather than destroying it.
 */
using UnityEngine;
using UnityEngine.UI;
public class DestroyOnClick : MonoBehaviour {
    public GameObject  gameObj;
    public void Close() {
        gameObj.SetActive(false);
    }
}
