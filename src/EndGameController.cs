/*
 * Shows the saved best and current scores on the end screen, uploads progress through
 * NAzureManager when logged in, then hides the native ad and shows another ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGameController : MonoBehaviour
{
    public Text bestScore;
    public Text currentScore;

    // Start is called before the first frame update
    void Start()
    {
        // Appends to whatever text the label already holds in the scene, so that text serves as a
        // prefix.
        bestScore.text += PlayerPrefs.GetInt("HightScore", 0);
        currentScore.text += PlayerPrefs.GetInt("CurrentScore", 0);

        var currentIndex = PlayerPrefs.GetInt("currentQuestionIndex", 0);
        var currentManHighScore = PlayerPrefs.GetInt("HightScore", 0);

        if (NAzureManager.Instance.isLogin)
        {
            NAzureManager.Instance.UpdateScore(currentIndex, currentManHighScore, (isSuccess) =>
            {
                if (isSuccess)
                {
                    print("Update Score Complete");
                }
            });
        }

        NAdManager.Instance.HideAdmobNative();
        this.ShowAds();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowAds()
    {
        NAdManager.Instance.ShowAds(true);
    }
}
