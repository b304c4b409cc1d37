// The host's MainScene (the game) and its prefabs: the 6x6 Map and the reward coin.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Registered as "MainScene". Common runs first so music is set before FyberUIManger reads it.
    /// </summary>
    private static void BuildMainScene()
    {
        Common();
        StartSetTheme theme = Add<StartSetTheme>(Go("StartSetTheme"));
        GameObject themes = Go("Themes");
        // Builds Theme_1 to Theme_4 with sprites theme1_anim to theme4_anim. ToArray creates them
        // immediately, and the array later becomes GameContorller.ThemeList.
        GameObject[] themeList = Enumerable.Range(1, 4).Select(i => Add<SpriteRenderer>(Go("Theme_" + i, themes), r => r.sprite = Sprite("theme" + i + "_anim")).gameObject).ToArray();
        Add<FyberUIManger>(Go("FyberUIManger"), f => f.m_bgMusic = music);
        Add<FyberBanner>(Go("FyberBanner"));
        Add<GooglePlayTest>(Go("GooglePlayTest"), g => g.m_BoardId = "best_level");

        GameObject canvas = Go("Canvas");
        // At scale 0.01, child offsets in the hundreds shrink. For example, the HUD's local y of
        // 700 lands 7 units up in the canvas's parent space.
        canvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        GameObject board = Go("Board", canvas);
        GameObject mapParent = Go("MapParent", board);
        Image hint = Picture("Hint", board, "hint");
        hint.gameObject.tag = "Hint";
        Animator hintAnimator = Add<Animator>(hint.gameObject).AddState("Idle", 0f).AddState("TiShi_1", 0.5f);
        Text hintText = Label("TiShiText", hint.gameObject);

        GameObject hud = Go("HUD", canvas);
        hud.transform.localPosition = new Vector3(0, 700, 0);
        Text levelText = Label("LevelText", hud);
        GameObject coinIcon = Picture("CoinIcon", hud, "coin").gameObject;
        coinIcon.transform.localPosition = new Vector3(300, 0, 0);
        Text coinText = Label("CoinText", coinIcon);
        // The countdown, the LimitTime image and FlyCoin all start inactive. GameClick receives
        // them below.
        GameObject countdown = Go("DaoJiShi", hud, false);
        Text countdownText = Label("DaoJiShiText", countdown);
        GameObject limit = Picture("LimitTime", hud, "limit_time", false).gameObject;
        GameObject flyCoin = Picture("FlyCoin", canvas, "coin", false).gameObject;

        GameObject tutorial = Go("Tutorial", canvas, false);
        Animator tutorialAnimator = Add<Animator>(tutorial);
        // Five inactive pointers, ZhiYin_0 to ZhiYin_4, with sprites pointer0 to pointer4. The
        // list goes to GameClick.ZhiYinList, and the last pointer later hosts the Ok button.
        List<GameObject> pointers = Enumerable.Range(0, 5).Select(i => Picture("ZhiYin_" + i, tutorial, "pointer" + i, false).gameObject).ToList();

        GameObject questionGo = Go("QuestionSet", canvas);
        Add<Animator>(questionGo);
        GameObject questionBg = Go("QuestionBg", questionGo, false);
        QuestionSet question = Add<QuestionSet>(questionGo, q =>
        {
            q.QuestionBg = questionBg;
            // Reflection fills every public QuestionSet field whose name begins with
            // "QueationLst_". The suffix picks the sprite names: a field QueationLst_2 would get
            // question2_0 to question2_3. SetValue throws if a field cannot hold a Sprite[].
            foreach (var f in typeof(QuestionSet).GetFields().Where(f => f.Name.StartsWith("QueationLst_")))
            {
                string set = f.Name.Substring("QueationLst_".Length);
                f.SetValue(q, Enumerable.Range(0, 4).Select(i => Sprite("question" + set + "_" + i)).ToArray());
            }
        });
        // Four answers are built under the inactive QuestionBg. Each gets a SpriteRenderer, a
        // QuestionClick bound to its Button, and a GameSetBoxId that fills QuestionIdList in index
        // order.
        question.QuestionIdList = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject answer = Go("Answer_" + i, questionBg);
            Add<SpriteRenderer>(answer);
            QuestionClick click = Add<QuestionClick>(answer);
            Add<Button>(answer).onClick.AddListener(click.ClickAnsterBtn);
            return Add<GameSetBoxId>(answer);
        }).ToArray();

        GameObject elementGo = Go("GameElementShow", canvas, false);
        GameElementShow element = Add<GameElementShow>(elementGo, e =>
        {
            e.ElementNameText = Label("ElementName", elementGo);
            e.ElementDiretionText = Label("ElementDirection", elementGo);
            e.ElementImage = Picture("ElementImage", elementGo);
        });
        Button("Btn_ElementStart", elementGo, element.ClickStart);

        GameObject languageGo = Go("ChangeLanguage", canvas);
        // Lang_1 to Lang_14 are created inside the init callback as children of languageGo, giving
        // ChangeTextLst exactly 14 entries.
        ChangeLanguage language = Add<ChangeLanguage>(languageGo, l => l.ChangeTextLst = Enumerable.Range(1, 14).Select(i => Label("Lang_" + i, languageGo)).ToArray());
        Button("Btn_ChangeLanguage", languageGo, language.ClickChangeBtn);
        InputField levelInput = Add<InputField>(Go("LevelInput", canvas));

        // UI_GameOver sits on an active root, but GameOverPage starts inactive. Find cannot reach
        // any of the page's buttons until the page is shown.
        GameObject resultGo = Go("UI_GameOver", canvas);
        UI_GameOver result = Add<UI_GameOver>(resultGo);
        GameObject page = Go("GameOverPage", resultGo, false);
        result.GameOverBg = Picture("GameOverBg", page);
        GameObject allCoin = Picture("AllCoin", page, "coin").gameObject;
        allCoin.transform.localPosition = new Vector3(300, 700, 0);
        result.AllCoinTransform = allCoin.transform;
        result.AllCoinText = Label("AllCoinText", allCoin);
        GameObject win = Go("WinPage", page, false);
        result.Win_En = Picture("Win_En", win, "win_en").gameObject;
        result.Win_Ch = Picture("Win_Ch", win, "win_ch").gameObject;
        result.PassTimeText = Label("PassTimeText", win);
        result.BestTimeText = Label("BestTimeText", win);
        // Both ad-coin buttons call GetCoinBtn, and each free-coin label is a child of its button.
        result.WinAdCoin = Button("Btn_WinAdCoin", win, result.GetCoinBtn).gameObject;
        result.WinFreeCoinText = Label("WinFreeCoinText", result.WinAdCoin);
        // The two CanBuy buttons start inactive. Together with Btn_GoShop, three buttons call
        // GoShopBtn.
        result.WinCanBug = Button("Btn_WinCanBuy", win, result.GoShopBtn, false).gameObject;
        result.WinNewSkin = Picture("WinNewSkin", win, "new_theme", false).gameObject;
        Button("Btn_Next", win, result.OneMoreBtn);
        Button("Btn_Share", win, result.ClickShare);
        GameObject lose = Go("LosePage", page, false);
        result.Lose_En = Picture("Lose_En", lose, "lose_en").gameObject;
        result.Lose_Ch = Picture("Lose_Ch", lose, "lose_ch").gameObject;
        result.LoseAdCoin = Button("Btn_LoseAdCoin", lose, result.GetCoinBtn).gameObject;
        result.LoseFreeCoinText = Label("LoseFreeCoinText", result.LoseAdCoin);
        result.LoseAdHint = Button("Btn_LoseAdHint", lose, result.GetWarnBtn).gameObject;
        result.LoseFreeTiShiText = Label("LoseFreeTiShiText", result.LoseAdHint);
        result.LoseCanBuy = Button("Btn_LoseCanBuy", lose, result.GoShopBtn, false).gameObject;
        Button("Btn_Retry", page, result.ReStartBtn);
        Button("Btn_Home", page, result.ReturnPageBtn);
        Button("Btn_LevelSelect", page, result.GoCardBtn);
        Button("Btn_GoShop", page, result.GoShopBtn);
        // Served from the prefab cache, so RewardCoin is built at most once.
        result.AddCoinPrefab = Prefab("RewardCoin");
        result.LogText = Label("LogText", resultGo);

        // GameClick is added after everything it references exists, because its init assigns all
        // of them in one step.
        GameClick click = Add<GameClick>(board, c =>
        {
            c.DaoJiShiText = countdownText;
            c.DaoJiShiObj = countdown;
            c.HintObj = hint.gameObject;
            c.HintAnimator = hintAnimator;
            c.GameOverPage = page;
            c.WinPage = win;
            c.LosePage = lose;
            c.Coin = flyCoin;
            c.MainCoin = coinIcon.transform;
            c.ClickLose = Sprite("cross");
            c.LimitTimeObj = limit;
            c.LevelText = levelText;
            c.TiShiText = hintText;
            c.CoinText = coinText;
            c.m_ZhiYinAllAnimator = tutorialAnimator;
            c.ZhiYinList = pointers;
        });
        // These buttons are made after GameClick is added, since their handlers are methods of the
        // click instance.
        click.StartObj = Button("Btn_StartGame", hud, click.StartGameBtn).gameObject;
        click.ZhiYinBtnObj = Button("Btn_ZhiYinNext", tutorial, click.ClickZhiYin).gameObject;
        // The Ok button lives under the last pointer, so it is only findable while that pointer is
        // active.
        Button("Btn_ZhiYinOk", pointers[4], click.ClickOk);

        // GameContorller is added last so its init can receive the map parent, tutorial, input,
        // element panel and theme objects.
        Add<GameContorller>(Go("GameContorller"), g =>
        {
            g.ThemeList = themeList;
            g.mapPansent = mapParent.transform;
            g.XinShouZhiYinObj = tutorial;
            g.CurrentLevelInput = levelInput;
            g.m_GameElementShow = element;
            g.StartSetTheme = theme;
        });
    }

    /// <summary>The 6x6 board: 36 boxes row by row, each with its hidden path cell; end point, answer, teleport effects.</summary>
    private static GameObject BuildMap()
    {
        // Reached through Prefab("Map"), so the board is built once and cached.
        GameObject map = Go("Map");
        var set = Add<LevelPrefabSet>(map);
        Add<MapAnimatorEnd>(map);
        Add<Animator>(map).AddState("MapShow", 1f, ScriptableObjectOf<AnimatorMapEnd>());
        set.MapBgImage = Picture("MapBg", map);
        GameObject boxes = Go("Boxes", map);
        set.BoxBgPrasent = boxes.transform;
        // These two ScriptableObjects are shared by all 36 path Animators, not made per box.
        var hideAfterShow = ScriptableObjectOf<AnimatorEndNotActive>();
        var resumeAfterHint = ScriptableObjectOf<AnimatorEndNotActive1>();
        // Four parallel arrays of 36, all indexed by box number.
        set.AllBoxImageLst = new Image[36];
        set.AllBoxBgList = new GameSetBoxId[36];
        set.AllBoxList = new GameObject[36];
        set.AllPathImageLst = new Image[36];
        for (int i = 0; i < 36; i++)
        {
            Image box = Picture("Box_" + i, boxes);
            box.gameObject.tag = "Box";
            // The column is i % 6 and the row is i / 6 (integer division), centred in 100-unit
            // steps. Box 0 lands at (-250, 250), box 7 at (-150, 150), and box 35 at (250, -250).
            box.transform.localPosition = new Vector3((i % 6 - 2.5f) * 100, (2.5f - i / 6) * 100, 0);
            set.AllBoxImageLst[i] = box;
            set.AllBoxBgList[i] = Add<GameSetBoxId>(box.gameObject);
            // The path child starts inactive with no sprite. The same path goes into both
            // AllBoxList (as a GameObject) and AllPathImageLst.
            Image path = Picture("Path", box.gameObject, null, false);
            Add<Animator>(path.gameObject).AddState("Idle", 0f).AddState("Show", 1.5f, hideAfterShow).AddState("Show_Flash", 2.5f, hideAfterShow)
                .AddState("Tishi", 1.5f, resumeAfterHint).AddState("FirstShow", 0f).AddState("GaiZi", 0f);
            Add<PathAnimatorCancenlParse>(path.gameObject);
            set.AllBoxList[i] = path.gameObject;
            set.AllPathImageLst[i] = path;
        }
        // SpecialIamgeList is an empty array rather than null.
        set.SpecialIamgeList = new Image[0];
        set.EndPointImage = Picture("EndPoint", map, null, false);
        set.AnwserImage = Picture("Answer", map);
        set.TpStartEffect = Go("TpStartEffect", map, false);
        Add<Animator>(set.TpStartEffect).AddState("TpStart", 1f);
        Add<PathAnimatorCancenlParse>(set.TpStartEffect);
        set.TpEndEffect = Go("TpEndEffect", map, false);
        Add<Animator>(set.TpEndEffect).AddState("TpEnd", 1f, ScriptableObjectOf<AnimatorEndShowTp>());
        Add<PathAnimatorCancenlParse>(set.TpEndEffect);
        return map;
    }

    /// <summary>
    /// Creates the instance with new and names it after its type.
    /// </summary>
    private static T ScriptableObjectOf<T>() where T : ScriptableObject, new() { return new T { name = typeof(T).Name }; }

    /// <summary>The coin a rewarded ad sends flying to the counter.</summary>
    private static GameObject BuildRewardCoin()
    {
        // With a null parent, the coin is a root object. The Animator is created inside the init
        // callback, so m_animator refers to the Animator on the coin itself.
        Image coin = Picture("RewardCoin", null, "coin");
        Add<UI_CoinAndSpecailMoveTo>(coin.gameObject, c => c.m_animator = Add<Animator>(coin.gameObject).AddState("CoinShow", 0.5f));
        return coin.gameObject;
    }
}
