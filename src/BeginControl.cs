using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BeginControl : MonoBehaviour
{
    public Button Share;
    public Button StartGame;
    public Button Point;
    public Button Hate;


    public void PuanVer()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racer");
    }

    public void Paylas()
    {
        Application.OpenURL("https://www.facebook.com/example.racer");
    }

    public void Quality(int n)
    {
        // Order matters: with the n == 1 check first, 1 would become 2 and then 4. Mapping is 0 →
        // 0, 1 → 2, 2 → 4.
        if (n == 2) 
        { 
            
            n = 4;
        }

        if (n == 1)
        {
            n = 2;
        }

        QualitySettings.SetQualityLevel(n);
    }

    public void TekrarGosterme()
    {
        // Any value other than 1 makes Awake skip this screen on the next launch.
        PlayerPrefs.SetInt("ShowUp", 0);
        // Greys the button to show the choice was taken.
        Hate.image.color = new Color(150f / 255f, 150f / 255f, 150f / 255f, 1);
    }

    public void Basla()
    {
        ApplicationManager.LoadLevel(Levels.Menu);
    }

    void Awake()
    {
        Quality(UserInterface.Quality);
        // Defaults to 1, so a first launch shows this screen.
        int PlayerOncekiDurum = PlayerPrefs.GetInt("ShowUp", 1);

        if (PlayerOncekiDurum != 1)
        {
            // Leaves before the listeners are attached.
            ApplicationManager.LoadLevel(Levels.Menu);
            return;
        }

        Share.onClick.AddListener(Paylas);
        StartGame.onClick.AddListener(Basla);
        Point.onClick.AddListener(PuanVer);
        Hate.onClick.AddListener(TekrarGosterme);
    }

    void Update()
    {
#if UNITY_EDITOR
        // A testing shortcut of the editor alone: shipped builds neither erase the saved values
        // nor grant money on A.
        if (Input.GetKeyDown(KeyCode.A))        
        {
            PlayerPrefs.DeleteAll();
            UserInterface.Money += 2500;
        }
#endif
    }
}
