using System;
using UnityEngine;

/// <summary>
/// Methods that extend other classes.
/// </summary>
public static class Extensions
{
    /// <summary>
    /// Returns an int, and clamps its value between the min and max values.
    /// If the max value is exceeded, it returns the min value.
    /// If the min value is exceeded, it returns the max value.
    /// </summary>
    /// <param name="min">The min value the int can be.</param>
    /// <param name="max">The max value the int can be.</param>
    public static int ClampValue(this int instance, int min, int max)
    {
        // Wraps instead of clamping. With min 0 and max 3, -1 gives 3 and 4 gives 0. A value
        // several steps out still lands on the opposite end.
        if (instance < min)
            return max;
        if (instance > max)
            return min;

        return instance;
    }

    /// <summary>
    /// Returns a formatted string of time in 00:00:000.
    /// </summary>
    /// <param name="TimeValue">Time value as float.</param>
    public static String FormatTime(this float TimeValue, bool ShowFraction, float FractionDecimals)
    {
        string Formated = "00:00:00";

        if (ShowFraction == false)
            Formated = "00:00";

        // Zero or negative input returns the default zero string above.
        if (TimeValue > 0)
        {
            TimeSpan TSpan = TimeSpan.FromSeconds(TimeValue);
            // Minutes wraps at 60, so hours are never shown.
            float minutes = TSpan.Minutes;
            float seconds = TSpan.Seconds;
            // Hundredths of the value, so 75.25 gives about 25. Values of 99 and up become 0 so
            // the two-digit field never rounds to 100. One decimal shows the tenths digit alone.
            float hundredths = (TimeValue * 100) % 100;

            if (hundredths >= 99)
                hundredths = 0;

            if (ShowFraction)
            {
                if (FractionDecimals == 2)
                    Formated = String.Format("{0:00}:{1:00}.{2:00}", minutes, seconds, hundredths);
                else
                    Formated = String.Format("{0:00}:{1:00}.{2:0}", minutes, seconds, (int)Math.Round(hundredths) / 10);
            }
            else
            {
                Formated = String.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }
        return Formated;
    }
}
