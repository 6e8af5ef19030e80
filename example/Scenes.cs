/*
 * Builds the game's scenes in code and registers them, with three shared prefabs, so that loading
 * "Game" or "EndGame" by name runs the matching builder. BuildGame creates the sound data, canvas,
 * controller, header, tiles and popups, and assigns each to the controller field that uses it. It
 * reads the mode from PlayerPrefsX "isC" at build time, so that value must be stored before the
 * scene loads. Small helpers build the objects: Make, Label, Button, Clickable, Popup, HelpPopup
 * and Frame. Clickable gives every tappable object an Image, a Button and a click sound, and
 * NTimer objects are named so that their saved cooldowns stay separate.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the game's scenes and prefabs, built with the real classes as the editor's scene files would
/// hold them, each button calling what its inspector would.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the prefabs and the scenes "Game" (0) and "EndGame" (1).</summary>
    public static void Register()
    {
        // Prefab leaves only this prefab inactive.
        Engine.RegisterPrefab(Prefab("KJTransitioner", o => o.AddComponent<KJTransitioner>()));
        // The debug canvas gets two child labels and a backer image for its fields.
        Engine.RegisterPrefab(Prefab("KJDebugCanvas", o =>
        {
            var canvas = o.AddComponent<KJDebugCanvas>();
            canvas.textField = Label("messages", o.transform, string.Empty);
            canvas.fpsTextField = Label("fps", o.transform, string.Empty);
            canvas.backer = Make("backer", o.transform).AddComponent<Image>();
        }));
        Engine.RegisterPrefab(Prefab("Waiting", o => Label("message", o.transform, "กรุณารอสักครู่")));
        // The builders are registered by name; Host.Start loads "Game", and the endGame button
        // fades to "EndGame".
        Engine.RegisterScene("Game", BuildGame);
        Engine.RegisterScene("EndGame", BuildEndGame);
    }

    static void BuildGame()
    {
        bool isChallenge = PlayerPrefsX.GetBool("isC");
        // Each scene begins with a camera and a KJAppStart that has an empty pool list.
        AppStart();
        var sound = Make("Sound", null).AddComponent<KCSoundData>();
        sound.clips = new KCSoundData.KCSoundEffectClip[0];
        // No effect clips are given, and the game clips are AudioClips built in code that carry
        // only these names.
        sound.GameClips = new[] { "click", "win", "error", "collect coin", "loseC" }.Select(n => new AudioClip { name = n }).ToArray();
        Make("Nofi", null).AddComponent<NNofi>();

        Transform canvas = Make("Canvas", null).AddComponent<Canvas>().transform;
        var game = Make("GameController", null).AddComponent<GameController2AREGHE>();
        // Both text assets are loaded from Resources by name.
        game.answerAsset = Resources.Load<TextAsset>("answers");
        game.challangeAsset = Resources.Load<TextAsset>("challenge");

        var header = Make("Header", canvas).AddComponent<Header>();
        header.levelText = Label("level", header.transform, string.Empty);
        header.coinText = Label("coins", header.transform, "0");
        // NTimer saves its cooldown end in PlayerPrefs under the object's name, so "free" and
        // "daily" each keep their own cooldown. Host leaves these buttons out of the clock-free
        // render.
        header.helperTimer1 = Button("free", header.transform, "+10", header.ShowAdsReward).gameObject.AddComponent<NTimer>();
        header.helperTimer2 = Button("daily", header.transform, "+100", header.ShowAdsDailyReward).gameObject.AddComponent<NTimer>();

        // The text is empty, so no label child is added and Render shows the sprite name, if any.
        Image picture = Button("picture", canvas, string.Empty, game.TweenAnswerImage).GetComponent<Image>();
        game.awsImage = picture;
        game.imageC = picture.gameObject.AddComponent<Animator>();
        game.hintText = Label("hint", canvas, string.Empty);
        // Each Frame also registers its own box prefab, whose clones appear as box1, box2 and so
        // on.
        game.frameAnswer = Frame("answer", canvas, "box");
        game.incorrectAsnwerAnimator = game.frameAnswer.gameObject.AddComponent<Animator>();
        game.textEnd = Label("textEnd", canvas, string.Empty);
        Transform tiles = Make("tiles", canvas).transform;
        // Twelve tiles, tile1 to tile12, are added to alphabetFrames in that order, and each tap
        // calls the tile's OnClick.
        for (int i = 1; i <= 12; i++)
        {
            var tile = Make("tile" + i, tiles).AddComponent<AlphabetFrame2AREGHE>();
            tile.alphabet = Label("letter", tile.transform, string.Empty);
            Clickable(tile.gameObject, tile.OnClick);
            game.alphabetFrames.Add(tile);
        }

        // The win popup has no close button; the way out is "next".
        game.winPopup = Popup("win", canvas, "ถูกต้อง!", false);
        game.popuAwsImage = Make("winPicture", game.winPopup.transform).AddComponent<Image>();
        game.popupAnswerframe = Frame("winAnswer", game.winPopup.transform, "winBox");
        game.levelWinText = Label("winLevel", game.winPopup.transform, string.Empty);
        game.coinWinText = Label("winCoins", game.winPopup.transform, string.Empty);
        // The popup is hidden before NextQuestion runs.
        game.nextQuestion = Button("next", game.winPopup.transform, "ข้อต่อไป", () => { game.winPopup.Hide(); game.NextQuestion(); }).gameObject;
        game.promoPopup = Popup("promo", canvas, "เกมใหม่ของเรา");
        game.solvePopup = HelpPopup("solve", canvas, "เฉลยคำตอบ 50 เหรียญ", game.Solve, game.ShowRewardAdsFormSolve);
        game.cutPopup = HelpPopup("cut", canvas, "ตัดตัวหลอก 20 เหรียญ", game.CutChar, game.ShowRewardAdsFormCut);
        game.hintPopup = HelpPopup("letter", canvas, "ใบ้ 1 ตัวอักษร 15 เหรียญ", game.PutOneChar, game.ShowRewardAdsFormHint);
        game.rateUs = Popup("rateUs", canvas, "ให้คะแนนเกมนี้");
        Button("rateOk", game.rateUs.transform, "ให้คะแนน", game.RateMe);
        game.endGamePop = Popup("lastQuestion", canvas, "ข้อสุดท้ายแล้ว");
        game.challengePopup = Popup("challengeInvite", canvas, "มาลองโหมดท้าทายกัน!");
        header.iapPopup = Popup("shop", canvas, "ร้านค้าเหรียญ");
        header.iapFullNgPopup = Popup("shopNoCoins", canvas, "เหรียญไม่พอ");
        // These buttons are named differently from the header's "free" and "daily", so their saved
        // cooldowns are separate, and they call the controller's ad methods instead of the
        // header's.
        game.helperTimer1 = Button("shopFree", header.iapFullNgPopup.transform, "+10", game.ShowAdsReward).gameObject.AddComponent<NTimer>();
        game.helperTimer2 = Button("shopDaily", header.iapFullNgPopup.transform, "+100", game.ShowAdsDailyReward).gameObject.AddComponent<NTimer>();

        // Challenge mode adds a clock, a skip button, three choices and an end panel; normal mode
        // adds the three help buttons and a rate button instead.
        if (isChallenge)
        {
            // The clock label carries an NTimer, so Settle ignores its ticking.
            game.gameTimmer = Label("clock", canvas, string.Empty).gameObject.AddComponent<NTimer>();
            game.nextQuestionC = Button("skip", canvas, "ข้าม", game.NextQuestionCButton).gameObject;
            for (int i = 1; i <= 3; i++)
            {
                var choice = Make("choice" + i, canvas).AddComponent<ButtonC>();
                choice.text = Label("label", choice.transform, string.Empty);
                Clickable(choice.gameObject, choice.OnClick);
                game.buttonC.Add(choice);
            }
            game.endGameC = Make("endPanel", canvas);
            // The end panel's button fades to the EndGame scene through the KJCore singleton.
            Button("endGame", game.endGameC.transform, "ดูคะแนน", () => KJSingleton<KJCore>.Singleton.FadeToScene("EndGame"));
        }
        else
        {
            // Each help button only opens its popup; paying or watching an ad happens in the
            // popup.
            game.helpButtons.Add(Button("solve", canvas, "เฉลย", game.solvePopup.Show));
            game.helpButtons.Add(Button("cut", canvas, "ตัดตัวหลอก", game.cutPopup.Show));
            game.helpButtons.Add(Button("letter", canvas, "ใบ้", game.hintPopup.Show));
            Button("rate", canvas, "ให้คะแนน", game.RateMe);
        }
    }

    static void BuildEndGame()
    {
        AppStart();
        var end = Make("EndGame", null).AddComponent<EndGameController>();
        end.bestScore = Label("best", end.transform, "คะแนนสูงสุด ");
        end.currentScore = Label("last", end.transform, "คะแนนล่าสุด ");
    }

    static void AppStart()
    {
        Make("Main Camera", null).AddComponent<Camera>();
        Make("AppStart", null).AddComponent<KJAppStart>().poolObjects = new KJPool.PoolEntry[0];
    }

    static GameObject Prefab(string name, System.Action<GameObject> build)
    {
        var prefab = new GameObject(name);
        // Only the transitioner prefab starts inactive; every other prefab starts active.
        prefab.SetActive(name != "KJTransitioner");
        build(prefab);
        return prefab;
    }

    static GameObject Make(string name, Transform parent)
    {
        var gameObject = new GameObject(name);
        // A null parent makes the object a root.
        gameObject.transform.SetParent(parent);
        return gameObject;
    }

    static Text Label(string name, Transform parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A tappable object: an image, a button with its click, and the click sound.</summary>
    static Button Clickable(GameObject gameObject, UnityAction onClick)
    {
        // Every tappable object gets an Image, which Render reads for each button's sprite and
        // colour.
        gameObject.AddComponent<Image>();
        var button = gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        gameObject.AddComponent<NPlayClick>();
        return button;
    }

    static Button Button(string name, Transform parent, string text, UnityAction onClick)
    {
        GameObject gameObject = Make(name, parent);
        // With empty text, no label child is made, so a button with no Text and no sprite renders
        // with its name alone.
        if (text.Length > 0) Label("label", gameObject.transform, text);
        return Clickable(gameObject, onClick);
    }

    /// <summary>An answer row, with its answer-box prefab.</summary>
    static FrameAnswer2AREGHE Frame(string name, Transform parent, string boxName)
    {
        var frame = Make(name, parent).AddComponent<FrameAnswer2AREGHE>();
        // The answer row is given a size of 600 by 100.
        frame.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 100);
        // The box prefab is a loose object, not under the canvas, and is registered with Engine.
        // Tapping a box calls OnClickBack.
        frame.answerFramePrefab = new GameObject(boxName);
        var box = frame.answerFramePrefab.AddComponent<AlphabetFrame2AREGHE>();
        box.alphabet = Label("letter", box.transform, string.Empty);
        Clickable(box.gameObject, box.OnClickBack);
        Engine.RegisterPrefab(frame.answerFramePrefab);
        return frame;
    }

    /// <summary>A popup, hidden, with its title and (but the win popup) a close button.</summary>
    static NGPopup2AREGHE Popup(string name, Transform parent, string title, bool closable = true)
    {
        GameObject gameObject = Make(name, parent);
        // The popup is deactivated right away, so it starts hidden until Show activates it.
        gameObject.SetActive(false);
        var popup = gameObject.AddComponent<NGPopup2AREGHE>();
        Label("title", gameObject.transform, title);
        // The close button is the popup's name plus "Close", e.g. "promoClose".
        if (closable) Button(name + "Close", gameObject.transform, "ปิด", popup.Hide);
        return popup;
    }

    /// <summary>A help popup: OK pays coins for the help, the ad button earns coins.</summary>
    static NGPopup2AREGHE HelpPopup(string name, Transform parent, string title, UnityAction help, UnityAction watchAd)
    {
        // The "Popup" suffix keeps the popup from clashing with the main button of the same base
        // name. For "solve", the popup is "solvePopup", its buttons are "solveOk", "solveAd" and
        // "solvePopupClose", and the main button stays "solve".
        NGPopup2AREGHE popup = Popup(name + "Popup", parent, title);
        Button(name + "Ok", popup.transform, "ตกลง", help);
        Button(name + "Ad", popup.transform, "ดูโฆษณา +50", watchAd);
        return popup;
    }
}
