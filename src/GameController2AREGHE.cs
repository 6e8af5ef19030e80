/*
 * Runs both play modes of a picture-guessing word game: normal mode walks a saved, seeded shuffle
 * of "answer,image,hint" lines, and challenge mode is a timed run over a freshly shuffled list.
 * Start picks the mode from a stored flag and loads the list. It then calls NextQuestion or
 * NextQuestionC, which build the answer slots in frameAnswer and the letter tiles in
 * alphabetFrames from GetAnswer. Tapping a tile goes through CheckAnswer into CheckAllTrueAnswer,
 * which finishes the question through EndQuestion or EndQuestionC. Coins live in
 * Header.Instance.coinCCC, shared with the paid helpers (Solve, CutChar, PutOneChar) and the
 * rewarded-ad callbacks, and are written back to the "coin" preference.
 */
using System;
using System.Collections.Generic;
using PELVODEX;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using PaperPlaneTools;

public class GameController2AREGHE : MonoBehaviour
{
    /// <summary>
    /// Each entry is one line of text split on commas: field 0 is the answer, field 1 is a
    /// Resources path to its picture, and field 2 is the hint text.
    /// </summary>
    public List<string> answerAndImageUrlList = new List<string>();
    public List<string> fixAnswerAndImageUrlList = new List<string>();
    public List<string> answerList = new List<string>();
    public TextAsset answerAsset;
    public TextAsset fix10Asset;
    public TextAsset challangeAsset;
    public Text levelWinText;
    public Text coinWinText;
    public Text hintText;
    /// <summary>
    /// Position in answerAndImageUrlList. In normal mode it is saved under "currentQuestionIndex"
    /// after each solved question, so the next session resumes there.
    /// </summary>
    private int currentQuestionIndex;
    public FrameAnswer2AREGHE frameAnswer;
    public FrameAnswer2AREGHE popupAnswerframe;
    public Image awsImage;
    public Image popuAwsImage;
    public NGPopup2AREGHE winPopup;
    public NGPopup2AREGHE promoPopup;
    public NGPopup2AREGHE solvePopup;
    public NGPopup2AREGHE cutPopup;
    public NGPopup2AREGHE hintPopup;
    public NGPopup2AREGHE rateUs;
    public NGPopup2AREGHE endGamePop;
    public NGPopup2AREGHE challengePopup;
    /// <summary>
    /// Coin prices of the three helpers: Solve, CutChar and PutOneChar.
    /// </summary>
    private int coinSolve = 50;
    private int coinHint = 20;
    private int coinPutOneChar = 15;
    private bool isStart = true;
    private bool isStartGame = true;
    /// <summary>
    /// Read from the "isC" preference in Start. It chooses which branch runs and whether a full
    /// answer ends through EndQuestion or EndQuestionC.
    /// </summary>
    private bool isChallenge = true;
    public List<AlphabetFrame2AREGHE> alphabetFrames = new List<AlphabetFrame2AREGHE>();
    public List<Button> helpButtons = new List<Button>();
    public Animator incorrectAsnwerAnimator;
    public Text textEnd;
    public GameObject nextQuestion;

    public bool isRateUs;

    public GameObject nextQuestionC;
    public GameObject endGameC;
    public Animator imageC;
    public NTimer helperTimer1;
    public NTimer helperTimer2;
    public NTimer helperTimer3;
    public NTimer gameTimmer;
    /// <summary>
    /// Index into buttonC of the choice that holds the correct answer, set by CreateAnswerButtonC
    /// and compared in OnClickButtonC.
    /// </summary>
    int intTrueIndex;
    /// <summary>
    /// Challenge score: TrueGameC and EndQuestionC add one, WrongGameC subtracts one but never goes
    /// below 0.
    /// </summary>
    int scoreC;
    public List<ButtonC> buttonC = new List<ButtonC>();

    /// <summary>
    /// Set in Start so other scripts can reach the running controller.
    /// </summary>
    public static GameController2AREGHE Instance;
    bool isCut;

    bool isBigImage;

    void Start()
    {

        // Clears callbacks queued by KJTime, such as a coin count-up left over from a previous
        // scene, before any new ones are added.
        KJTime.RemoveAll();
        Instance = this;


        isChallenge = PlayerPrefsX.GetBool("isC");

        if (isChallenge == false)
        {

            // Header.Instance must already be set here; Header assigns it in Awake, which Unity
            // runs before any Start.
            currentQuestionIndex = PlayerPrefs.GetInt("currentQuestionIndex", 0);

            Header.Instance.coinCCC = PlayerPrefs.GetInt("coin", 0);
            Header.Instance.SetCoinText();

            ReadAnswer();
            NextQuestion();

            isStart = false;
            // With the remove-ads flag set, the banner is both destroyed and hidden. Each call is
            // guarded by a null check on bannerView.
            if ((PlayerPrefsX.GetBool("isRemoveAds") == true))
            {
                NAdManager.Instance.DisBannerAdmob();
                if (NGoogleAds.Instance.bannerView != null)
                {
                    NGoogleAds.Instance.bannerView.Destroy();
                }

                if (NGoogleAds.Instance.bannerView != null)
                {
                    NGoogleAds.Instance.bannerView.Hide();
                }
            }

            NAdManager.Instance.ShowNativeAdmob();
        }
        else
        {
            NAdManager.Instance.ShowNativeAdmob();
            ReadAnswerC();
            NextQuestionC();
            NAnalytic.SendEventCustom("Challenge Mode", "Challenge Mode");
            Header.Instance.levelText.text = scoreC + "";
            int timerValue = 180;
            // Challenge mode runs for 180 seconds, then the timer calls EndGameC; the format
            // string sets how the countdown is shown.
            gameTimmer.StartTimerSeconds(timerValue, EndGameC, "#00:00");


        }
    }
    void ReadAnswer()
    {
        // The seed is drawn once from the clock and stored. Later runs reuse the same stored
        // value, so the shuffled order can line up with the saved currentQuestionIndex.
        if (PlayerPrefsX.GetBool("isSetSeed") == false)
        {
            PlayerPrefsX.SetBool("isSetSeed", true);
            PlayerPrefs.SetInt("seed", (int)System.DateTime.Now.Ticks);
        }

        // NFile.rng is replaced just before Shuffle so that the shuffle draws from the stored
        // seed.
        NFile.rng = new System.Random(PlayerPrefs.GetInt("seed"));
        answerAndImageUrlList = NFile.TextAssetToList(answerAsset);
        NFile.Shuffle(answerAndImageUrlList);

    }

    public void NextQuestion()
    {
        // Shows the end-of-game popup once the index reaches the last entry. Setup still continues
        // below.
        if (currentQuestionIndex >= answerAndImageUrlList.Count - 1)
        {
            endGamePop.Show();
        }

        // From question 6 on, while "isShowC" is still true, this either returns early for players
        // who removed ads (skipping all of the setup below) or shows the purchase popup.
        if (currentQuestionIndex >= 6 && PlayerPrefsX.GetBool("isShowC", true) == true)
        {
            if ((PlayerPrefsX.GetBool("isRemoveAds") == true))
            {
                return;
            }
            Header.Instance.iapPopup.Show();
        }

        // At question 5 or later the challenge invitation is shown one time only, because
        // "isShowC" is then set to false.
        if (currentQuestionIndex >= 5 && PlayerPrefsX.GetBool("isShowC", true) == true)
        {
            challengePopup.Show();
            PlayerPrefsX.SetBool("isShowC", false);
        }

        // Shows the purchase popup on every fourth question past 8, that is 12, 16, 20 and so on.
        if (currentQuestionIndex % 4 == 0 && currentQuestionIndex > 8)
        {
            Header.Instance.iapPopup.Show();
        }

        // isStartGame is true only on the first call after Start, so an interstitial is shown for
        // every question except the first one loaded.
        if (isStartGame == false)
        {
            NAdManager.Instance.ShowAds();
        }

        isStartGame = false;
        NAdsNetworkManager.Instance.ShowCountChartboostInter();
        RateBox.Instance.Show();
        awsImage.sprite = GetImage();
        isCut = false;
        Header.Instance.levelText.text = string.Empty + currentQuestionIndex;
        textEnd.text = string.Empty;
        hintText.text = GetHint() + " พยางค์ ";
        // The answer frames must exist before CreateAlphabetChoice and PutGaranInAnswer, because
        // both compare tile texts with each frame's alphabetAnswer.
        frameAnswer.Create(GetAnswer());
        CreateAlphabetChoice();
        SetLockButton(false);
        PutGaranInAnswer();

    }

    /// <summary>
    /// Fills the tiles so that the first answer-length tiles in the shuffled list spell the answer,
    /// and the rest get random letters.
    /// </summary>
    void CreateAlphabetChoice()
    {
        // Seeding with the question index gives the same tile layout every time a given question
        // is shown.
        NFile.rng = new System.Random(currentQuestionIndex);
        alphabetFrames.ForEach(i =>
        {
            i.gameObject.SetActive(true);
        });
        // The list order is shuffled before any text is assigned, so the tiles that receive the
        // answer letters land at random places on screen.
        NFile.Shuffle(alphabetFrames);
        var c = 1;
        for (int i = 0; i < alphabetFrames.Count; i++)
        {
            if (GetAnswer().Length > i)
            {

                // A Thai mark written above or below a letter cannot stand alone as a tile. It is
                // appended to the tile c places back, which holds its base letter, and this tile
                // gets a random letter instead. Example: answer B M X with M an upper mark gives
                // tile0 "BM", tile1 random, tile2 "X". Two marks in a row both join tile0, because
                // c grows to 3.
                if (NFile.CheckVowelThaiTop(GetAnswer()[i].ToString()) == true)
                {
                    alphabetFrames[i].alphabet.text = NFile.RandomStringThai(1, "กขฃคฅฆงจฉชซฌญฎฏฐฑฒณดตถทธนบปผฝพฟภมยรลวศษสหฬอฮ");
                    alphabetFrames[i].indexChoice = i;
                    alphabetFrames[i - c].alphabet.text = alphabetFrames[i - c].alphabet.text + GetAnswer()[i].ToString() + "";
                    c++;
                    continue;

                }

                if (NFile.CheckVowelThaiDown(GetAnswer()[i].ToString()) == true)
                {
                    alphabetFrames[i].alphabet.text = NFile.RandomStringThai(1, "กขฃคฅฆงจฉชซฌญฎฏฐฑฒณดตถทธนบปผฝพฟภมยรลวศษสหฬอฮ");
                    alphabetFrames[i].indexChoice = i;
                    alphabetFrames[i - c].alphabet.text = alphabetFrames[i - c].alphabet.text + GetAnswer()[i].ToString() + "";
                    c++;
                    continue;

                }

                // Resets c so that a later mark attaches to this letter's tile.
                c = 1;
                alphabetFrames[i].alphabet.text = GetAnswer()[i].ToString();

            }

            else
            {
                alphabetFrames[i].alphabet.text = NFile.RandomStringThai(1, "กขฃคฅฆงจฉชซฌญฎฏฐฑฒณดตถทธนบปผฝพฟภมยรลวศษสหฬอฮ");

                // Filler tiles sometimes get a vowel appended, whenever NDice.Roll(15) is true.
                if (NDice.Roll(15))
                {
                    alphabetFrames[i].alphabet.text = alphabetFrames[i].alphabet.text + NFile.GetVowelThai();
                }
            }
            alphabetFrames[i].indexChoice = i;

        }


    }

    /// <summary>
    /// If the index is past the end, the list is read one length back. For example, with 100
    /// entries, index 105 reads entry 5. GetHint and GetImage use the same lookup on fields 2 and
    /// 1.
    /// </summary>
    string GetAnswer()
    {
        var data = new List<string>();

        data = answerAndImageUrlList;

        if (currentQuestionIndex >= answerAndImageUrlList.Count)
        {
            string[] dataText = data[currentQuestionIndex - answerAndImageUrlList.Count].Split(',');

            return dataText[0].ToUpper();
        }

        else
        {
            string[] dataText = data[currentQuestionIndex].Split(',');

            return dataText[0].ToUpper();
        }

    }

    string GetHint()
    {
        var data = new List<string>();

        data = answerAndImageUrlList;

        if (currentQuestionIndex >= answerAndImageUrlList.Count)
        {
            string[] dataText = data[currentQuestionIndex - answerAndImageUrlList.Count].Split(',');
            return dataText[2].ToUpper();
        }

        else
        {
            string[] dataText = data[currentQuestionIndex].Split(',');
            return dataText[2].ToUpper();
        }
    }

    Sprite GetImage()
    {
        var data = new List<string>();

        data = answerAndImageUrlList;

        if (currentQuestionIndex >= answerAndImageUrlList.Count)
        {
            string[] dataText = data[currentQuestionIndex - answerAndImageUrlList.Count].Split(',');

            return Resources.Load<Sprite>(dataText[1].Trim());
        }

        else
        {
            string[] dataText = data[currentQuestionIndex].Split(',');

            return Resources.Load<Sprite>(dataText[1].Trim());
        }

    }

    void CheckAllTrueAnswer()
    {
        // AnswerForCheck joins every frame's text in order, so the question is solved only when
        // the joined string equals the upper-cased answer exactly.
        if (AnswerForCheck == GetAnswer())
        {
            if (isChallenge == false)
            {
                EndQuestion();
                return;
            }

            EndQuestionC();

        }

        else
        {
            // A wrong answer is signalled only when no frame is empty. While slots remain, a
            // mismatch is silent.
            int c = 0;
            for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
            {
                if (frameAnswer.answerFrames[i].alphabet.text == string.Empty)
                {
                    c++;
                    break;
                }
            }

            if (c == 0)
            {
                incorrectAsnwerAnimator.Play("Play");
                KJCanary.PlaySoundGameClips("error");
            }

        }
    }

    /// <summary>
    /// Challenge mode: letters solved correctly. This adds a point, locks the letter tiles and
    /// relabels the next-question button.
    /// </summary>
    void EndQuestionC()
    {
        scoreC++;
        Header.Instance.levelText.text = scoreC + "";

        for (int i = 0; i < alphabetFrames.Count; i++)
        {
            alphabetFrames[i].GetComponent<Button>().interactable = false;
        }

        KJCanary.PlaySoundGameClips("win");
        textEnd.gameObject.SetActive(true);
        textEnd.text = "ถูกต้อง";
        nextQuestionC.GetComponentInChildren<Text>().text = "ข้อต่อไป";
    }
    void EndQuestion()
    {
        popuAwsImage.sprite = GetImage();
        // Random.Range with integers excludes the upper bound, so the reward is 5 to 9 coins.
        int coin = UnityEngine.Random.Range(5, 10);
        Header.Instance.coinCCC += coin;
        Header.Instance.SetCoinText();
        // The popup counter starts at "0" and is raised one step at a time by UpdateWinCoinText,
        // queued through KJTime with the coin count. UpdateWinCoinText parses the text, so it must
        // stay numeric.
        coinWinText.text = 0 + "";
        KJTime.Add(UpdateWinCoinText, 0.15f, coin);
        KJCanary.PlaySoundGameClips("win");
        winPopup.Show();
        // The level shown is taken before the index is increased, so it is the number of the
        // question just solved.
        levelWinText.text = (currentQuestionIndex + 1).ToString();
        popupAnswerframe.CreateInPopup(GetAnswer());
        // The index is advanced and saved before the score is sent, and the score is read back
        // from the saved value.
        currentQuestionIndex++;
        PlayerPrefs.SetInt("currentQuestionIndex", currentQuestionIndex);
        var _currentQuestionIndex = PlayerPrefs.GetInt("currentQuestionIndex", 0);
        var _HightScore = PlayerPrefs.GetInt("HightScore", 0);

        if (NAzureManager.Instance.isLogin)
        {
            NAzureManager.Instance.UpdateScore(_currentQuestionIndex, _HightScore, (isSuccess) =>
            {
                if (isSuccess)
                {
                    print("Update Score Complete");
                }
            });
        }

        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
        // Locks every button until NextQuestion unlocks them for the following question.
        SetLockButton(true);
        NLeaderboard.Instance.reportScoreNormal(currentQuestionIndex);
        NNewGame.Instance.Show();
    }

    void UpdateWinCoinText()
    {
        KJCanary.PlaySoundGameClips("collect coin");
        coinWinText.text = (int.Parse(coinWinText.text) + 1) + "";
    }

    /// <summary>
    /// Shows the current coin total at once, with no count-up, and saves it.
    /// </summary>
    public void SetCoinFast(int countCoin = 0, float timeRange = 0.1f)
    {
        Header.Instance.coinText.text = string.Empty + Header.Instance.coinCCC;
        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
    }


    /// <summary>
    /// Applies one lock state to the answer frames, the letter tiles and the helper buttons.
    /// </summary>
    void SetLockButton(bool isLock)
    {
        for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
        {
            frameAnswer.answerFrames[i].gameObject.GetComponent<Button>().interactable = !isLock;
        }

        for (int i = 0; i < alphabetFrames.Count; i++)
        {
            alphabetFrames[i].gameObject.GetComponent<Button>().interactable = !isLock;
        }

        for (int i = 0; i < helpButtons.Count; i++)
        {
            helpButtons[i].interactable = !isLock;
        }

    }

    public bool IsFrameEmpty
    {
        get
        {
            for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
            {
                if (frameAnswer.answerFrames[i].alphabet.text == string.Empty)
                {
                    return true;
                }
            }

            return false;
        }
    }

    string AnswerForCheck
    {
        get
        {
            var answer = string.Empty;
            for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
            {
                answer = answer + frameAnswer.answerFrames[i].alphabet.text;
            }
            return answer;
        }

    }

    /// <summary>
    /// A tapped tile fills the first empty frame from the left. indexChoice records which tile it
    /// came from. If every frame is full, nothing changes.
    /// </summary>
    public void CheckAnswer(string alphabet, int indexChoice)
    {
        for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
        {
            if (frameAnswer.answerFrames[i].alphabet.text == string.Empty)
            {
                frameAnswer.answerFrames[i].alphabet.text = alphabet;
                frameAnswer.answerFrames[i].indexChoice = indexChoice;
                CheckAllTrueAnswer();
                break;
            }
        }
    }

    /// <summary>
    /// The popup is hidden before the coin check, so a player short of coins sees the purchase
    /// popup instead. On success each frame is filled with its expected text, and EndQuestion then
    /// pays the win reward and advances.
    /// </summary>
    public void Solve()
    {
        solvePopup.Hide();
        if (Header.Instance.coinCCC < coinSolve)
        {
            Header.Instance.iapFullNgPopup.Show();
            return;
        }

        Header.Instance.coinCCC -= coinSolve;
        Header.Instance.SetCoinText();

        for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
        {
            frameAnswer.answerFrames[i].alphabet.text = frameAnswer.answerFrames[i].alphabetAnswer;
        }

        NAnalytic.SendEventCustom("Solve", GetAnswer());

        EndQuestion();
    }

    /// <summary>
    /// Usable once per question, because NextQuestion and NextQuestionC reset isCut. The coin check
    /// runs before the isCut check.
    /// </summary>
    public void CutChar()
    {
        cutPopup.Hide();
        if (Header.Instance.coinCCC < coinHint)
        {
            Header.Instance.iapFullNgPopup.Show();
            return;
        }

        if (isCut == true)
        {
            return;
        }

        isCut = true;

        Header.Instance.coinCCC -= coinHint;
        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
        Header.Instance.SetCoinText();

        // Picks a random tile once per tile, with repeats allowed, and hides any tile whose text
        // matches no frame's expected text. Some decoys can therefore stay visible.
        for (int i = 0; i < alphabetFrames.Count; i++)
        {
            bool isCheck = false;
            int j = UnityEngine.Random.Range(0, alphabetFrames.Count);
            for (int k = 0; k < frameAnswer.answerFrames.Count; k++)
            {
                if (frameAnswer.answerFrames[k].alphabetAnswer == alphabetFrames[j].alphabet.text)
                {
                    isCheck = true;
                    break;
                }
            }

            if (isCheck == false)
            {
                alphabetFrames[j].gameObject.SetActive(false);
                continue;
            }
        }

        NAnalytic.SendEventCustom("CutChar", GetAnswer());
    }

    public void PutOneChar()
    {
        hintPopup.Hide();
        if (Header.Instance.coinCCC < coinPutOneChar)
        {
            Header.Instance.iapFullNgPopup.Show();
            return;
        }

        // Returns before charging when every frame is already filled.
        bool hasEmptyFrame = false;
        for (int j = 0; j < frameAnswer.answerFrames.Count; j++)
        {
            if (frameAnswer.answerFrames[j].alphabet.text == string.Empty)
            {
                hasEmptyFrame = true;
                break;
            }
        }

        if (hasEmptyFrame == false)
        {
            return;
        }

        Header.Instance.coinCCC -= coinPutOneChar;
        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
        Header.Instance.SetCoinText();

        // The search starts at a random frame and wraps around. For example, with 4 frames and
        // start 2, it checks frames 2, 3, 0, 1.
        int start = UnityEngine.Random.Range(0, frameAnswer.answerFrames.Count);
        for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
        {
            int j = (start + i) % frameAnswer.answerFrames.Count;
            if (frameAnswer.answerFrames[j].alphabet.text == string.Empty)
            {
                var answerPutOneChar = frameAnswer.answerFrames[j].alphabetAnswer;
                for (int k = 0; k < alphabetFrames.Count; k++)
                {
                    // Only a tile whose text exactly equals the frame's expected text can fill it.
                    // That tile is cleared and hidden so it cannot be used twice, and the frame is
                    // locked.
                    if (answerPutOneChar == alphabetFrames[k].alphabet.text)
                    {
                        frameAnswer.answerFrames[j].alphabet.text = answerPutOneChar;
                        frameAnswer.answerFrames[j].GetComponent<Button>().interactable = false;
                        alphabetFrames[k].alphabet.text = string.Empty;
                        alphabetFrames[k].gameObject.SetActive(false);
                        break;
                    }
                }

                // Stops after one frame has been filled. If no tile matched, the search moves on
                // to the next empty frame.
                if (frameAnswer.answerFrames[j].alphabet.text != string.Empty)
                {
                    break;
                }
            }
        }

        NAnalytic.SendEventCustom("PutChar", GetAnswer());
        CheckAllTrueAnswer();
    }

    /// <summary>
    /// Frames whose expected text contains the "์" mark are filled ahead of time from a matching
    /// tile, locked and coloured green. The tile itself stays visible.
    /// </summary>
    void PutGaranInAnswer()
    {
        print(frameAnswer.answerFrames.Count);
        for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
        {
            for (int j = 0; j < alphabetFrames.Count; j++)
            {
                if (frameAnswer.answerFrames[i].alphabetAnswer == alphabetFrames[j].alphabet.text)
                {
                    if (frameAnswer.answerFrames[i].alphabetAnswer.Contains("์"))
                    {
                        frameAnswer.answerFrames[i].alphabet.text = alphabetFrames[j].alphabet.text;
                        frameAnswer.answerFrames[i].GetComponent<Button>().interactable = false;
                        frameAnswer.answerFrames[i].GetComponent<Image>().color = Color.green;
                    }

                }
            }

        }
    }

    void PutAnswerChallenge()
    {
        // Reveals about half the answer: with 5 frames, 3 rounds run; with 2 frames, 1 round runs.
        var a = (int)Math.Ceiling(frameAnswer.answerFrames.Count / 2f);
        if ((frameAnswer.answerFrames.Count == 2))
        {
            a = 1;
        }

        for (int k = 0; k < a; k++)
        {
            // Each round makes up to one random try per frame. At the first empty frame it finds,
            // it tries to fill that frame from a matching tile and then ends the round, whether or
            // not the fill worked.
            for (int i = 0; i < frameAnswer.answerFrames.Count; i++)
            {
                int j = UnityEngine.Random.Range(0, frameAnswer.answerFrames.Count);
                if (frameAnswer.answerFrames[j].alphabet.text == string.Empty)
                {
                    var answerPutOneChar = frameAnswer.answerFrames[j].alphabetAnswer;
                    for (int w = 0; w < alphabetFrames.Count; w++)
                    {
                        if (answerPutOneChar == alphabetFrames[w].alphabet.text)
                        {
                            frameAnswer.answerFrames[j].alphabet.text = answerPutOneChar;
                            frameAnswer.answerFrames[j].GetComponent<Button>().interactable = false;
                            frameAnswer.answerFrames[j].GetComponent<Image>().color = Color.black;
                            alphabetFrames[w].alphabet.text = string.Empty;
                            alphabetFrames[w].gameObject.SetActive(false);
                            break;
                        }
                    }

                    break;
                }

            }
        }
    }


    public void ShowRewardAdsFormSolve()
    {
        NAdManager.Instance.ShowAdRewardUnity(AddCoinRewardFromSolve);
    }

    public void ShowRewardAdsFormCut()
    {
        NAdManager.Instance.ShowAdRewardUnity(AddCoinRewardFromCut);
    }

    public void ShowRewardAdsFormHint()
    {
        NAdManager.Instance.ShowAdRewardUnity(AddCoinRewardFromHint);
    }


    /// <summary>
    /// Each rewarded-ad callback adds 50 coins, counts the label up through Header.SetCoinText, and
    /// saves the total.
    /// </summary>
    void AddCoinRewardFromSolve()
    {
        Header.Instance.coinCCC += 50;
        Header.Instance.SetCoinText(50, 0.1f);
        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
    }

    void AddCoinRewardFromCut()
    {
        Header.Instance.coinCCC += 50;
        Header.Instance.SetCoinText(50, 0.1f);
        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
    }

    void AddCoinRewardFromHint()
    {
        Header.Instance.coinCCC += 50;
        Header.Instance.SetCoinText(50, 0.1f);
        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
    }

    public void GetFreeCoin()
    {
        Header.Instance.coinCCC += 10;
        // The helper timers' units come from NTimer; these values and the notification delay below
        // are passed as given.
        helperTimer1.StartTimer(1);
        Header.Instance.SetCoinText(10, 0.05f);
        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
    }

    public void GetFreeDailyCoin()
    {
        Header.Instance.coinCCC += 100;
        helperTimer2.StartTimer(1440);
        SetCoinFast(100, 0.1f);
        NNofi.ScheduleCustom("ถอดรหัสภาพ", "ถึงเวลารับเงินฟรีแล้ว !!!", 1444);
        PlayerPrefs.SetInt("coin", Header.Instance.coinCCC);
    }

    public void ShowAdsReward()
    {
        NAdManager.Instance.ShowAdRewardUnity(GetFreeCoin);
    }

    public void ShowAdsDailyReward()
    {
        NAdManager.Instance.ShowAdRewardUnity(GetFreeDailyCoin);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.U) && isChallenge == false)
        {
            EndQuestion();
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            PutOneChar();
        }

    }

    public void RateMe()
    {
        RateBox.Instance.ForceShow();
    }

    /// <summary>
    /// Alternates the answer picture between scale 1.5 and 1 with a 0.5-second tween; isBigImage
    /// tracks which way the next tap goes.
    /// </summary>
    public void TweenAnswerImage()
    {
        if (isBigImage == false)
        {
            isBigImage = true;
            LeanTween.scale(awsImage.GetComponent<RectTransform>(), new Vector3(1.5f, 1.5f, 1.5f), 0.5f);
        }

        else
        {
            isBigImage = false;
            LeanTween.scale(awsImage.GetComponent<RectTransform>(), new Vector3(1f, 1f, 1f), 0.5f);
        }
    }

    public void RateMeTest()
    {
        RateBox.Instance.Show();
    }

    #region Challange
    void ReadAnswerC()
    {
        // Seeded from the clock, so the challenge order differs from run to run and is never
        // saved.
        NFile.rng = new System.Random((int)DateTime.Now.Ticks);
        answerAndImageUrlList = NFile.TextAssetToList(challangeAsset);
        NFile.Shuffle(answerAndImageUrlList);
    }
    public void NextQuestionC()
    {
        // Running out of entries ends the challenge early, through the same EndGameC the timer
        // calls.
        if (currentQuestionIndex >= answerAndImageUrlList.Count - 1)
        {
            EndGameC();
            return;
        }
        endGameC.SetActive(false);
        awsImage.sprite = GetImage();
        isCut = false;
        textEnd.gameObject.SetActive(false);
        nextQuestionC.GetComponentInChildren<Text>().text = "ข้าม";
        hintText.text = GetHint() + " พยางค์ ";
        frameAnswer.Create(GetAnswer());
        CreateAlphabetChoice();
        SetLockButton(false);
        PutGaranInAnswer();
        // After the frames are partly pre-filled, multiple-choice buttons offer the whole answer
        // as a second way to answer.
        PutAnswerChallenge();
        CreateAnswerButtonC();
    }

    public void NextQuestionCButton()
    {
        currentQuestionIndex++;
        NextQuestionC();
    }

    void CreateAnswerButtonC()
    {
        // Wrong choices come from consecutive entries after a random start past the current
        // question, wrapping with modulo. For example, with 50 entries, current 10 and start 30,
        // four buttons read entries 30 to 33.
        int indexRandom = UnityEngine.Random.Range(currentQuestionIndex + 1, answerAndImageUrlList.Count - 1);
        for (int i = 0; i < buttonC.Count; i++)
        {
            string[] buttonSpeicel = answerAndImageUrlList[indexRandom++ % answerAndImageUrlList.Count].Split(',');
            string text = buttonSpeicel[0];
            buttonC[i].text.text = text;
            buttonC[i].isTrue = false;
            buttonC[i].index = i;
            buttonC[i].GetComponent<Image>().color = Color.white;
            buttonC[i].GetComponent<Button>().interactable = true;
        }
        // Random.Range with integers excludes 3, so the correct answer replaces button 0, 1 or 2.
        int index = UnityEngine.Random.Range(0, 3);
        buttonC[index].text.text = GetAnswer();
        buttonC[index].isTrue = true;
        intTrueIndex = index;
    }

    public void OnClickButtonC(int index)
    {
        if (intTrueIndex == index)
        {
            TrueGameC();
        }
        else
        {
            WrongGameC(index);
        }
    }

    /// <summary>
    /// Shows the correct answer, advances the index, lowers the score, colours the right button
    /// green and the chosen one red, and locks all choices until the next question.
    /// </summary>
    public void WrongGameC(int index)
    {
        textEnd.gameObject.SetActive(true);
        nextQuestionC.SetActive(true);
        KJCanary.PlaySoundGameClips("error");
        textEnd.text = "คุณตอบผิด คำตอบคือ \n" + GetAnswer();
        currentQuestionIndex++;
        scoreC -= 1;
        if (scoreC <= 0)
            scoreC = 0;

        Header.Instance.levelText.text = scoreC + "";
        buttonC[intTrueIndex].GetComponent<Image>().color = Color.green;
        buttonC[index].GetComponent<Image>().color = Color.red;

        for (int i = 0; i < buttonC.Count; i++)
        {
            buttonC[i].GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Saves the final score under "CurrentScore" and raises "HightScore" only when it is beaten.
    /// It then locks all input and shows the end panel.
    /// </summary>
    public void EndGameC()
    {
        KJCanary.PlaySoundGameClips("loseC");
        textEnd.text = "หมดเวลา !!\n คุณทำคะแนนได้ " + scoreC + "";
        PlayerPrefs.SetInt("CurrentScore", scoreC);
        if (scoreC > PlayerPrefs.GetInt("HightScore", 0))
        {
            PlayerPrefs.SetInt("HightScore", scoreC);
        }
        textEnd.gameObject.SetActive(true);

        for (int i = 0; i < alphabetFrames.Count; i++)
        {
            alphabetFrames[i].GetComponent<Button>().interactable = false;
        }
        for (int i = 0; i < buttonC.Count; i++)
        {
            buttonC[i].GetComponent<Button>().interactable = false;
        }
        nextQuestionC.SetActive(false);
        endGameC.SetActive(true);
    }

    void TweenImageC()
    {
        imageC.Play("FadeIn");
    }

    /// <summary>
    /// Correct multiple-choice pick: advances the index, adds a point and locks all choice buttons.
    /// </summary>
    public void TrueGameC()
    {
        textEnd.gameObject.SetActive(true);
        nextQuestionC.SetActive(true);

        KJCanary.PlaySoundGameClips("win");
        currentQuestionIndex++;
        scoreC += 1;
        Header.Instance.levelText.text = scoreC + "";
        textEnd.text = "เก่งมาก!!";
        buttonC[intTrueIndex].GetComponent<Image>().color = Color.green;
        for (int i = 0; i < buttonC.Count; i++)
        {
            buttonC[i].GetComponent<Button>().interactable = false;
        }
    }
    #endregion
}
