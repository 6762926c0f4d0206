/*
 * Single-instance manager that loads the GameSetting asset from Resources and exposes its two
 * loading objects.
 */
using UnityEngine;

public class ManagerGame : ManagerBase<ManagerGame>
{
    public GameManager Manager;

    protected override void Initialize()
    {
        base.Initialize();
        // Runs from ManagerBase's Awake, so Manager stays null until that has happened.
        Manager = Resources.Load<GameManager>("GameSetting");
    }
    public GameObject GetLoadingObject
    {
        get
        {
            return Manager.LoadingObject;
        }
    }
    public GameObject GetInGameLoadingObject
    {
        get
        {
            return Manager.LoadinOnGameObject;
        }
    }
}
