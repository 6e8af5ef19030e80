/*
 * Owns the top bar's level and coin labels and the shared coin total, which other scripts reach
 * through the static Instance. It animates or sets the coin label and saves the total under "coin"
 * on every change.
 */
using PELVODEX;
using UnityEngine;
using UnityEngine.UI;

public class Header : MonoBehaviour
{
    public Text levelText;
    public Text coinText;

    public int coinCCC;
    public static Header Instance;

    public NTimer helperTimer2;
    public NTimer helperTimer1;
    public NGPopup2AREGHE iapPopup;
    public NGPopup2AREGHE iapFullNgPopup;

    /// <summary>
    /// Assigned in Awake so that controllers can use Instance from their own Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// With a non-zero count, the label is not set directly. UpdateCoinText is queued through
    /// KJTime with that count, and each call adds 1 to the number shown. For example, a label
    /// showing 120 after +50 counts up toward 170. The total is saved either way.
    /// </summary>
    public void SetCoinText(int countCoin = 0, float timeRange = 0.1f)
    {
        if (countCoin != 0)
        {
            KJTime.Add(UpdateCoinText, timeRange, countCoin);
        }
        else
        {
            coinText.text = string.Empty + coinCCC;
        }
        PlayerPrefs.SetInt("coin", coinCCC);
    }

    void UpdateCoinText()
    {
        KJCanary.PlaySoundGameClips("collect coin");
        coinText.text = (int.Parse(coinText.text) + 1) + "";
    }


    public void GetFreeCoin()
    {
        Instance.coinCCC += 10;
        helperTimer1.StartTimer(1);
        Instance.SetCoinText(10, 0.05f);
        PlayerPrefs.SetInt("coin", Instance.coinCCC);
    }

    /// <summary>
    /// Adds 100 coins, restarts the daily timer and schedules a reminder notification with the
    /// given delay.
    /// </summary>
    public void GetFreeDailyCoin()
    {
        Instance.coinCCC += 100;
        helperTimer2.StartTimer(1440);
        SetCoinFast(100, 0.1f);
        NNofi.ScheduleCustom("ถอดรหัสภาพ", "ถึงเวลารับเงินฟรีแล้ว !!!", 1444);
        PlayerPrefs.SetInt("coin", Instance.coinCCC);
    }

    public void ShowAdsReward()
    {
        NAdManager.Instance.ShowAdRewardUnity(GetFreeCoin);
    }

    public void ShowAdsDailyReward()
    {
        NAdManager.Instance.ShowAdRewardUnity(GetFreeDailyCoin);
    }

    public void SetCoinFast(int countCoin = 0, float timeRange = 0.1f)
    {
        Instance.coinText.text = string.Empty + Instance.coinCCC;
        PlayerPrefs.SetInt("coin", Instance.coinCCC);
    }
}
