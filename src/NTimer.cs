using System;
using PELVODEX;
using UnityEngine;
using UnityEngine.UI;

public class NTimer : MonoBehaviour
{
    double timeLeft;
    bool isRunning;
    string format;          // null: the cooldown's hh:mm:ss
    VoidDelegate onEnd;
    string textBeforeCooldown;

    void Start()
    {
        double seconds = SecondsToSavedEnd();
        if (seconds > 0 && !isRunning)
        {
            StartCooldown(seconds);
        }
    }

    // Seconds from now to the cooldown's saved end (negative once it has passed).
    double SecondsToSavedEnd()
    {
        return (double)(long.Parse(PlayerPrefs.GetString(name, "0")) - DateTime.Now.Ticks) / TimeSpan.TicksPerSecond;
    }

    // The free-coin button's cooldown; the end is saved so it goes on when the game starts again.
    public void StartTimer(int minutes)
    {
        PlayerPrefs.SetString(name, DateTime.Now.AddMinutes(minutes).Ticks.ToString());
        StartCooldown(minutes * 60);
    }

    // The challenge's clock.
    public void StartTimerSeconds(int seconds, VoidDelegate onEnd, string format)
    {
        Countdown(seconds, format, onEnd);
    }

    void StartCooldown(double seconds)
    {
        if (!isRunning)
        {
            textBeforeCooldown = GetComponentInChildren<Text>().text;
        }
        GetComponent<Button>().interactable = false;
        Countdown(seconds, null, EndCooldown);
    }

    void EndCooldown()
    {
        GetComponent<Button>().interactable = true;
        GetComponentInChildren<Text>().text = textBeforeCooldown;
        PlayerPrefs.SetString(name, "0");
    }

    void Countdown(double seconds, string format, VoidDelegate onEnd)
    {
        timeLeft = seconds;
        this.format = format;
        this.onEnd = onEnd;
        isRunning = true;
        ShowTimeLeft();
    }

    // No frame runs while the app is in the background: back from it, the cooldown goes on from its saved end.
    void OnApplicationPause(bool isPaused)
    {
        if (!isPaused && isRunning && format == null)
        {
            timeLeft = SecondsToSavedEnd();
        }
    }

    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        timeLeft -= Time.deltaTime;
        if (timeLeft > 0)
        {
            ShowTimeLeft();
            return;
        }
        timeLeft = 0;
        isRunning = false;
        ShowTimeLeft();
        onEnd();
    }

    void ShowTimeLeft()
    {
        int total = (int)Math.Ceiling(timeLeft);
        string shown;
        if (format == null)
        {
            // Total hours, so the daily cooldown shows 24:00:00 rather than wrapping to 00:00:00.
            shown = string.Format("{0:00}:{1:00}:{2:00}", total / 3600, total / 60 % 60, total % 60);
        }
        else
        {
            shown = (total / 60 * 100 + total % 60).ToString(format);
        }
        GetComponentInChildren<Text>().text = shown;
    }
}
