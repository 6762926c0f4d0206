/*
 * Keeps one music player alive across scenes. It owns the Radio and creates a separate AudioSource
 * object kept with DontDestroyOnLoad, then plays whatever clip Radio reports through
 * OnRadioChanged. Update scrolls the label and advances when a clip ends. Stop, NextTrack,
 * PreviousTrack, ReverseList and ListClick are the public entry points; the profile icon and the
 * music volume follow UserInterface events.
 */
using UnityEngine;
using UnityEngine.UI;


public class RadioManager : MonoBehaviour {

    public static RadioManager Instance;

    public GameObject RadioList;

    GameObject PausePlayIcon;
    public Sprite Play, Pause;
    public Image ThisIcon ;
    public static Image ThisI;
    public Radio Radio;
    public static GameObject AudioObject;

    RectTransform showTheListRect ;
    AudioSource source;
    void Update()
    {
        Radio.Move();
        // A clip that has ended moves on to the next track; a paused radio has Enabled false, so
        // it stays where it is.
        if (!source.isPlaying && Radio.Enabled) Radio.NextTrack();
        // With one track the clip stays the same and no change is raised, so it starts again here.
        if (!source.isPlaying && Radio.Enabled) source.Play();
    }

    void OnLevelWasLoaded(int level)
    {
        // Drops every OnIconChanged handler registered so far, including those of the previous
        // scene's objects, then registers this persistent manager's handler once.
        UserInterface.ClearEvent();
        UserInterface.OnIconChanged += UserInterface_OnIconChanged;
    }

    public void ReverseList()
    {
        showTheListRect = GameObject.Find("ShowTheList").transform.GetChild(1).GetComponent<RectTransform>();
        RadioList.SetActive(!RadioList.activeSelf);
        // On opening, RadioList needs at least Radio.Count children, each with a Text on its first
        // child; the children are renamed to their track index.
        if (RadioList.activeSelf)
        {
            showTheListRect.transform.localEulerAngles = new Vector3(0, 0);
            for (int i = 0; i < Radio.Count; i++)
            {
                RadioList.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = Radio[i].Name;
                RadioList.transform.GetChild(i).name = i.ToString();
            }
        }
        else
        {
            showTheListRect.transform.localEulerAngles = new Vector3(150, 0);

        }
    }

    public void ListClick(int i)
    {
        Radio.Index = i;
        ReverseList();
    }

    void Awake()
    {
        // With two tagged objects, such as the kept manager plus a new scene's copy, every one
        // other than Instance is destroyed; with one, it becomes Instance.
        var Radios = GameObject.FindGameObjectsWithTag("Radio");

        if (Radios.Length > 1)
        {
            for (int i = 0; i < Radios.Length; i++)
            {
                if (Instance != Radios[i].GetComponent<RadioManager>())
                    Destroy(Radios[i]);
            }
        }
        else
        {
            Instance = this;
        }
    }

    void Start()
    {
        UserInterface.OnMusicVolumeChanged += UserInterface_OnMusicVolumeChanged;
        UserInterface.OnIconChanged += UserInterface_OnIconChanged;
        ThisI = ThisIcon;
        DontDestroyOnLoad(gameObject);
        PausePlayIcon = GameObject.Find("PlayPauseIcon").transform.GetChild(0).gameObject;
        // This handler is registered, and the source and its clip are created, before Radio.Begin
        // raises OnRadioChanged, so the first track starts; Begin also fetches the RectTransform
        // that Radio.Move needs.
        Radio.OnRadioChanged += radio_OnRadioChanged;
        AudioObject = new GameObject();
        source = AudioObject.AddComponent<AudioSource>();
        source.clip = Radio.CurrentTrack.Clip;
        Radio.Begin();
        DontDestroyOnLoad(AudioObject);
        RadioList.SetActive(false);
        UserInterface_OnIconChanged();
        source.volume = UserInterface.MusicVolume;
    }

    void UserInterface_OnIconChanged()
    {
        ThisI.sprite = GameObject.Find("Icons").GetComponent<IconSelect>().sprites[UserInterface.IconIndex];
    }
    
    void UserInterface_OnMusicVolumeChanged()
    {
        AudioObject.GetComponent<AudioSource>().volume = UserInterface.MusicVolume;
    }

    public void Stop()
    {
        // Pausing keeps the clip position; resuming reads the position, calls Play and writes the
        // position back, so playback continues from where it stopped.
        if (Radio.Enabled)
        {
            AudioObject.GetComponent<AudioSource>().Pause();
            Radio.Stop();
            PausePlayIcon.GetComponent<Image>().sprite = Play;
        }
        else
        {
            PausePlayIcon.GetComponent<Image>().sprite = Pause;
            var time = AudioObject.GetComponent<AudioSource>().time;
            AudioObject.GetComponent<AudioSource>().Play();
            AudioObject.GetComponent<AudioSource>().time = time;
            Radio.Begin();
        }
    }

    public void NextTrack()
    {
        // A paused radio is resumed first. Time is reset before the index changes, so if the index
        // stays the same the current clip simply restarts from 0.
        if (!Radio.Enabled) Stop();
        AudioObject.GetComponent<AudioSource>().time = 0;
        Radio.NextTrack();
    }

    public void PreviousTrack()
    {
        if (!Radio.Enabled) Stop();
        AudioObject.GetComponent<AudioSource>().time = 0;
        Radio.PreviousTrack();
    }

    void radio_OnRadioChanged()
    {
        // The time goes back to 0 only when the clip actually changes. A source already playing
        // is not played again, since Play would start its clip over.
        if (AudioObject.GetComponent<AudioSource>().clip != Radio.CurrentTrack.Clip) AudioObject.GetComponent<AudioSource>().time = 0;
        AudioObject.GetComponent<AudioSource>().clip = Radio.CurrentTrack.Clip;
        if (Radio.Enabled && !AudioObject.GetComponent<AudioSource>().isPlaying) AudioObject.GetComponent<AudioSource>().Play();
    }
}
