/*
 * Asset holding two scene object references, assigned in the Inspector.
 */
using UnityEngine;

public class GameManager : ScriptableObject
{
    public GameObject LoadingObject;
    public GameObject LoadinOnGameObject;
}
