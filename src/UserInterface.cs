/*
 * Static store for player settings and progress; each property reads and writes PlayerPrefs with
 * its own default. Several setters raise an event only when the value actually changes, while
 * Money and CarColor raise theirs on every set. Icon-change handlers are also recorded in Handlers
 * so that ClearEvent can unregister all of them at once. The color helpers turn stored indexes and
 * hex strings into Color values.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void UserInfoHandler();

public static class UserInterface
{
    /// <summary>
    /// Mirror of the handlers added through OnIconChanged; a handler added twice appears twice and
    /// is removed once per entry.
    /// </summary>
    public static List<UserInfoHandler> Handlers = new List<UserInfoHandler>();

    public static int RaceMode = 0;
    public static event UserInfoHandler OnNameChanged;
    public static event UserInfoHandler onIconChanged;
    /// <summary>
    /// Custom accessors keep Handlers in step with the backing onIconChanged event, which the
    /// IconIndex setter raises.
    /// </summary>
    public static event UserInfoHandler OnIconChanged
    {
        add
        {
            Handlers.Add(value);
            onIconChanged += value;
        }
        remove
        {
            Handlers.Remove(value);
            onIconChanged -= value;
        }
    }

    public static int WheelsColor
    {
        get { return PlayerPrefs.GetInt("WheelsColor", 0); }
        set { PlayerPrefs.SetInt("WheelsColor", value); }
    }

    public static int StarCount
    {
        get { return PlayerPrefs.GetInt("StarCount", 0); }
        set { PlayerPrefs.SetInt("StarCount", value); }
    }

    public static int SpoilerColorIndex
    {
        get { return PlayerPrefs.GetInt("SpoilerColorIndex", -1); }
        set { PlayerPrefs.SetInt("SpoilerColorIndex", value); }
    }

    public static int TamponPower
    {
        get { return PlayerPrefs.GetInt("TamponPower", 0); }
        set { PlayerPrefs.SetInt("TamponPower", value); }
    }

    public static string Username
    {
        get { return PlayerPrefs.GetString("Username", "Oyuncu"); }
        set
        {
            // Compares with the stored value first, so setting the default name when no key exists
            // writes nothing and raises no event.
            if (Username == value) return;
            PlayerPrefs.SetString("Username", value);
            if (OnNameChanged != null)
                OnNameChanged();
        }
    }

    public static int IconIndex
    {
        get { return PlayerPrefs.GetInt("IconIndex", 13); }
        set
        {
            // With no saved key the getter returns 13, so setting 13 on a fresh profile causes no
            // write and no onIconChanged.
            if (IconIndex == value) return;
            PlayerPrefs.SetInt("IconIndex", value);
            if (onIconChanged != null)
                onIconChanged();
        }
    }

    public static int Money
    {
        get { return PlayerPrefs.GetInt("Money", 100); }
        set
        {
            // Writes and raises MoneyChanged on every set, even when the amount is unchanged.
            PlayerPrefs.SetInt("Money", value);
            if (MoneyChanged != null)
                MoneyChanged();
        }
    }

    public static bool FirstLogin
    {
        get
        {
            // Reading has a side effect: the first read stores the key and returns true, and every
            // later read returns false until Reset deletes all keys.
            if (PlayerPrefs.HasKey("FirstLoginInt")) return false;
            PlayerPrefs.SetInt("FirstLoginInt", 1);
            return true;
        }
    }

    public static int TamponColor
    {
        get { return PlayerPrefs.GetInt("TamponColor", 1); }
        set { PlayerPrefs.SetInt("TamponColor", value); }
    }

    public static int Quality
    {
        get { return PlayerPrefs.GetInt("Quality", 1); }
        set
        {
            if (value == Quality) return;
            PlayerPrefs.SetInt("Quality", value);
            if (OnQualityChanged != null)
                OnQualityChanged();
        }
    }

    public static float BestUserTime
    {
        get { return PlayerPrefs.GetFloat("BestUserTime", 0); }
        set { PlayerPrefs.SetFloat("BestUserTime", value); }
    }

    public static int BestUserSpeed
    {
        get { return PlayerPrefs.GetInt("BestUserSpeed", 0); }
        set { PlayerPrefs.SetInt("BestUserSpeed", value); }
    }

    public static int Controller
    {
        get { return PlayerPrefs.GetInt("Controller", 0); }
        set
        {
            if (value == Controller) return;
            PlayerPrefs.SetInt("Controller", value);
            if (OnControllerChanged != null)
                OnControllerChanged();
        }
    }

    public static event UserInfoHandler OnQualityChanged, OnControllerChanged,
                                        OnMusicVolumeChanged, OnSoundVolumeChanged,
                                        MoneyChanged, OnCarColorChanged;


    public static float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 0.6f); }
        set
        {
            // Exact float comparison; any different value, however small the difference, is stored
            // and raises the event.
            if (value == MusicVolume) return;
            PlayerPrefs.SetFloat("MusicVolume", value);
            if (OnMusicVolumeChanged != null)
                OnMusicVolumeChanged();
        }
    }

    public static float SoundVolume
    {
        get { return PlayerPrefs.GetFloat("SoundVolume", 1); }
        set
        {
            if (value == SoundVolume) return;
            PlayerPrefs.SetFloat("SoundVolume", value);
            if (OnSoundVolumeChanged != null)
                OnSoundVolumeChanged();
        }
    }

    public static Color GetColor(int i)
    {
        // Indexes 0 to 5 map to fixed colors; any other index, including a negative one, returns
        // white.
        switch (i)
        {
            case 0:
                return Color.red;
            case 1:
                return Color.yellow;
            case 2:
                return Color.blue;
            case 3:
                return Color.white;
            case 4:
                return Color.green;
            case 5:
                return Color.black;
            default:
                return Color.white;
        }
    }

    public static Color GlassColor
    {
        get
        {
            int i = PlayerPrefs.GetInt("GlassColor", 3);
            return GetColor(i);
        }

        set
        {
            // Reverse of GetColor; a color matching none of the six leaves index 0, so it reads
            // back as red.
            int index = 0;
            if (value == Color.red) index = 0;
            else if (value == Color.yellow) index = 1;
            else if (value == Color.blue) index = 2;
            else if (value == Color.white) index = 3;
            else if (value == Color.green) index = 4;
            else if (value == Color.black) index = 5;
            PlayerPrefs.SetInt("GlassColor", index);
        }
    }

    public static void Reset()
    {
        // Deletes every PlayerPrefs key, not only the ones defined here, so all getters fall back
        // to their defaults and FirstLogin reports true again.
        PlayerPrefs.DeleteAll();

    }

    public static int CameraLocalIndex
    {
        get { return PlayerPrefs.GetInt("CameraLocalIndex", 4); }
        set { PlayerPrefs.SetInt("CameraLocalIndex", value); }
    }

    public static bool CharacterSound
    {
        get
        {
            // Stored as 1 or 0; a missing key counts as on.
            return PlayerPrefs.GetInt("CharacterSound", 1) == 1;
        }
        set { PlayerPrefs.SetInt("CharacterSound", value ? 1 : 0); }
    }


    internal static void ClearEvent()
    {
        // Works on a copy because each removal through OnIconChanged also removes from Handlers,
        // which must not change while its own ForEach runs.
        List<UserInfoHandler> UsersInfoHandlers = new List<UserInfoHandler>();
        Handlers.ForEach(t => UsersInfoHandlers.Add(t));
        UsersInfoHandlers.ForEach(t => OnIconChanged -= t);
    }

    public static int CarColor
    {
        // No default is given, so an unset CarColor reads as 0; the setter raises
        // OnCarColorChanged even for an unchanged value.
        get { return PlayerPrefs.GetInt("CarColor"); }
        set
        {
            PlayerPrefs.SetInt("CarColor", value);
            if (OnCarColorChanged != null)
                OnCarColorChanged();
        }
    }

    public static int SteeringColor
    {
        // Stored under the SteeringIndex key, not SteeringColor.
        get { return PlayerPrefs.GetInt("SteeringIndex"); }
        set { PlayerPrefs.SetInt("SteeringIndex", value); }
    }

    public static Color GetCarColor(int p)
    {
        // Indexes 0 to 11 give fixed colors, case 0 from float components and most others from hex
        // through ToColor; any other index returns white.
        switch (p)
        {
            case 0:
                return new Color(0.2f, 0f, 0f);
            case 1:
                return UserInterface.ToColor("222222");
            case 2:
                return UserInterface.ToColor("B75F57");
            case 3:
                return UserInterface.ToColor("003557");
            case 4:
                return UserInterface.ToColor("007618");
            case 5:
                return Color.white;
            case 6:
                return UserInterface.ToColor("00BACD");
            case 7:
                return UserInterface.ToColor("F53838");
            case 8:
                return UserInterface.ToColor("9F9F9F");
            case 9:
                return UserInterface.ToColor("EB00F5");
            case 10:
                return UserInterface.ToColor("4B0017");
            case 11:
                return UserInterface.ToColor("B5A500");
            default:
                return Color.white;
        }
    }

    public static Color ToColor(string hex)
    {
        hex = hex.Replace("0x", "");//in case the string is formatted 0xFFFFFF
        hex = hex.Replace("#", "");//in case the string is formatted #FFFFFF
        byte a = 255;//assume fully visible unless specified in hex
        // Each channel reads two hex digits, so #FF8000 gives 255, 128, 0 with alpha left at 255;
        // fewer than six digits or a non-hex digit makes Substring or Parse throw.
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        //Only use alpha if the string has enough characters
        if (hex.Length == 8)
        {
            // Eight digits add an alpha channel; a seven-digit string ignores its last digit.
            a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        }
        return new Color32(r, g, b, a);
    }

    public static int StickerIndex
    {
        get { return PlayerPrefs.GetInt("StickerIndex", 0); }
        set { PlayerPrefs.SetInt("StickerIndex", value); }
    }

    public static int ColorOfSkin
    {
        get
        {
            // No default is given, so an unset value reads as 0.
            return PlayerPrefs.GetInt("ColorOfSkin");
        }
        set { PlayerPrefs.SetInt("ColorOfSkin",value); }
    }
}
