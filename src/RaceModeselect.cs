/*
 * Track and race-type picker. Setting LevelIndex or Index wraps the value through ClampValue and
 * refreshes the shown image, name and race-type info. RaceMode stores the pick in static fields,
 * which GameStart reads after this panel hides.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class LevelSel
{
    public string Name;
    public Sprite Sprite;
    public List<RaceType> RaceTypes = new List<RaceType>();
}

public class RaceModeselect : MonoBehaviour
{
    public Image LevelImage;
    public Button LeftButton;
    public Button RightButton;
    public Image PreviousI;
    public Image NextI;

    private int levelIndex;
    public static int StaticLevelIndex;

    public GameObject EnKisaSurePanel;
    public GameObject EnYuksekHizPanel;

    public List<LevelSel> Levels = new List<LevelSel>();

    public Image RaceTypeIconObj;
    public Text RaceTypeTextObj;
    public Text LevelTypeName;

    public static Sprite raceModeSprite;

    public GameObject GameStart;

    /// <summary>
    /// Start points this field at the inspector list, so both names refer to one list.
    /// </summary>
    public static List<LevelSel> StaticLevels = new List<LevelSel>();

    public int LevelIndex
    {
        get
        {
            return levelIndex;
        }

        set
        {
            // ClampValue wraps around, so with three levels, decrementing from 0 gives -1, which
            // becomes 2.
            levelIndex = value.ClampValue(0, Levels.Count - 1);
            LevelImage.sprite = Levels[LevelIndex].Sprite;
            StaticLevelIndex = LevelIndex;
            LevelTypeName.text = Levels[LevelIndex].Name.ToUpper();
            // Reassigning the current race-type index re-clamps it to the new level's RaceTypes
            // and refreshes the race-type display.
            Index = index;
        }
    }

    void Update()
    {
        if (levelIndex != 0)
        {
            Index = 0;
            PreviousI.gameObject.SetActive(false);
            NextI.gameObject.SetActive(false);
        }
        else
        {
            PreviousI.gameObject.SetActive(true);
            NextI.gameObject.SetActive(true);
        }
    }

    void Start()
    {
        StaticLevels = Levels;
        // Shows race type 0 of level 0 before any button is pressed.
        ChangedImgage();
        LeftButton.onClick.AddListener(() =>
        {
            LevelIndex--;
        });

        RightButton.onClick.AddListener(() =>
        {
            LevelIndex++;
        });
    }

    int index;
    public int Index
    {
        get
        {
            return index;
        }

        set
        {
            // Wraps the same way, so with two race types, incrementing from 1 gives 2, which
            // becomes 0.
            index = value.ClampValue(0, Levels[LevelIndex].RaceTypes.Count - 1);
            ChangedImgage();
        }
    }


    public void Next()
    {
        RaceMode(Index);
    }

    public void NextRaceType()
    {
        Index++;
    }

    public void PreviousRaceType()
    {
        Index--;
    }

    public void ChangedImgage()
    {
        RaceTypeIconObj.sprite = Levels[LevelIndex].RaceTypes[Index].Icon;
        RaceTypeTextObj.text = Levels[LevelIndex].RaceTypes[Index].Name;
        // Each panel is chosen by an exact, case-sensitive match on the race type's LevelName.
        EnYuksekHizPanel.SetActive(Levels[LevelIndex].RaceTypes[Index].LevelName == "Sprint");
        EnKisaSurePanel.SetActive(Levels[LevelIndex].RaceTypes[Index].LevelName  == "TimeAttack");
    }

    public void RaceMode(int i)
    {
        // GameStart reads these static values to pick its description and its scene.
        UserInterface.RaceMode = i;
        StaticLevelIndex = LevelIndex;
        raceModeSprite = Levels[LevelIndex].RaceTypes[i].Icon;
        GameStart.SetActive(true);
        this.gameObject.SetActive(false);
    }


}
