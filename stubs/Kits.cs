// Stand-ins for the Racing Game Kit (RacingGameKit namespaces and RaceUIMobileSample), the Edelweiss
// Decal System (Edelweiss.DecalSystem) and the ad service (UnityEngine.Advertisements). The racing kit
// is plain data that the host sets; the decal containers add their renderer objects through the
// virtual methods that src/ overrides; the ad service records its start and shows no real ads.
using System.Collections.Generic;
using UnityEngine;

namespace RacingGameKit
{
    public enum RaceTypeEnum { Circuit, LapKnockout, TimeAttack }

    public class RaceManager : MonoBehaviour
    {
        public bool IsRaceFinished;
        public RaceTypeEnum RaceType;
        public int RaceActiveLap, RaceLaps;
        public float TimeTotal;
    }

    [System.Serializable]
    public class RacerDetail
    {
        public float RacerStanding;
    }
}

namespace RacingGameKit.RGKCar
{
    public class RGKCar_Wheel : MonoBehaviour
    {
        public float steering;
    }

    public class RGKCar_Engine : MonoBehaviour
    {
        public float SpeedAsKM, RPM;
    }
}

namespace RacingGameKit.RGKCar.CarControllers
{
    public class RGKCar_C2_Human : MonoBehaviour
    {
        public bool ThrottlePressed, BrakePressed;
        public float steerInput;
    }

    public class RGKCar_C2_MobileRace : MonoBehaviour
    {
        public float handbrake;
    }
}

public class RaceUIMobileSample : MonoBehaviour
{
    public RacingGameKit.RaceManager _RaceManager;
    public RacingGameKit.RacerDetail PlayerDetails;
    public List<RacingGameKit.RacerDetail> RacerList = new List<RacingGameKit.RacerDetail>();
    public bool _showLeftWindow, _showRightWindow;
    public string strPlayerStanding;
    public float PlayerSpeed;

    public string FormatTime(float TimeValue, bool ShowFraction, float FractionDecimals)
    {
        return TimeValue.FormatTime(ShowFraction, FractionDecimals);
    }
}

namespace Edelweiss.DecalSystem
{
    public class DecalProjectorComponent : MonoBehaviour { }
    public class DecalProjectorGroup : MonoBehaviour { }
    public class SkinnedDecalProjectorComponent : MonoBehaviour { }
    public class SkinnedDecalProjectorGroup : MonoBehaviour { }
    public class DecalsMeshRenderer : MonoBehaviour { }
    public class SkinnedDecalsMeshRenderer : MonoBehaviour { }

    public class Decals : MonoBehaviour
    {
        /// <summary>Adds a child object that renders the decals' mesh.</summary>
        public DecalsMeshRenderer AddDecalsMeshRenderer()
        {
            var g = new GameObject("Decals Mesh Renderer");
            g.transform.parent = transform;
            return AddDecalsMeshRendererComponentToGameObject(g);
        }

        protected virtual DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
        {
            return a_GameObject.AddComponent<DecalsMeshRenderer>();
        }
    }

    public class SkinnedDecals : MonoBehaviour
    {
        public SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRenderer()
        {
            var g = new GameObject("Skinned Decals Mesh Renderer");
            g.transform.parent = transform;
            return AddSkinnedDecalsMeshRendererComponentToGameObject(g);
        }

        protected virtual SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
        {
            return a_GameObject.AddComponent<SkinnedDecalsMeshRenderer>();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static string gameId { get; private set; }
        public static bool testMode { get; private set; }
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
            isInitialized = true;
        }

        public static bool isReady() { return isInitialized; }

        public static void Show() { Debug.Log("Advertisement shown"); }

        internal static void Reset() { isInitialized = false; gameId = null; }
    }
}
