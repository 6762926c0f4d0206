/*
 * Track list and label-scrolling state for the radio, driven by RadioManager. Index changes go
 * through OpenTrack, which updates NowPlay and raises OnRadioChanged; the internal handler then
 * refreshes the status and track-name texts. Begin must run before Move or any Index change,
 * because it fetches the RectTransform both of them reposition.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public delegate void RadioEventHandler();

[System.Serializable]
public class Radio
{
    public bool Enabled = true;
    public Text RadioText, RadioStatusText;

    public int RadioTextSpeed = 5;
    RectTransform radioRectTransform;
    int moveCount;
    int index;

    public string RadioStatus;

    public List<Music> Musics = new List<Music>();
    public Music NowPlay;

    public event RadioEventHandler OnRadioChanged;
    public int Index
    {
        get { return index; }
        set
        {
            // Setting the same index does nothing; otherwise the value passed through ClampValue
            // selects the track, and the label returns to its start position.
            if (index == value) return;
            index = value.ClampValue(0, Musics.Count - 1);
            OpenTrack();
            radioRectTransform.anchoredPosition = new Vector2(0, 0);
        }
    }

    public Music this[int index]
    {
        get { return Musics[index]; }
    }

    public int Count
    {
        get { return Musics.Count; }
    }

    public void Stop()
    {
        RadioStatus = "Durdu";
        Enabled = false;
        if (OnRadioChanged != null)
            OnRadioChanged();
    }

    public void Begin()
    {
        radioRectTransform = RadioText.GetComponent<RectTransform>();
        Enabled = true;
        RadioStatus = "Şimdi Çalıyor";
        // Removed first, so a resume adds the label handler once only.
        OnRadioChanged -= Radio_OnRadioChanged;
        OnRadioChanged += Radio_OnRadioChanged;
        if (OnRadioChanged != null)
            OnRadioChanged();
        OpenTrack();
    }

    public void Move()
    {
        // Called once per frame; every 601st call flips the sign of RadioTextSpeed, so the label
        // scrolls one way and then back. At speed 5 and 60 fps it moves about 0.08 units a frame.
        moveCount++;
        if (moveCount > 600)
        {
            moveCount = 0;
            RadioTextSpeed *= -1;
        }
        radioRectTransform.anchoredPosition += new Vector2(RadioTextSpeed * Time.deltaTime, 0);
    }

    void Radio_OnRadioChanged()
    {
        RadioStatusText.text = RadioStatus;
        RadioText.text = NowPlay.Name;
        // Restarts the scroll cycle; while playing, the speed is made positive so scrolling always
        // resumes in the same direction.
        moveCount = 0;
        if (Enabled && RadioTextSpeed < 0) RadioTextSpeed *= -1;
    }

    void OpenTrack()
    {
        if (NowPlay == Musics[Index]) return;
        radioRectTransform.anchoredPosition = new Vector2(0, 0);
        NowPlay = Musics[Index];
        if (OnRadioChanged != null)
            OnRadioChanged();
    }

    public void NextTrack()
    {
        Index++;
    }

    public void PreviousTrack()
    {
        Index--;
    }

    public Music CurrentTrack
    {
        get { return Musics[Index]; }
    }
}
