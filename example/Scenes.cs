// The scenes as the editor would hold them, built in code: scene 0 (managers) and the level scene
// used for every build index from 1 to 70.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene's objects in code when it loads: Build uses the manager scene for index 0 and
/// one shared level layout for every other index. Small helpers create named objects under a
/// parent, UI panels with an Image, labels, buttons with click listeners and tagged pieces. Level
/// links the scripts by assigning their fields directly, often sharing one object between two
/// scripts. Scene 0 registers six socket models with Resources, which removes them from the world
/// so that Level can Instantiate copies.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// SetParent with false keeps the new object's local transform, so a child starts at its
    /// parent's origin. A null parent leaves the object a root.
    /// </summary>
    static GameObject Obj(string name, Transform parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>A UI object with its Image (panels, pictures and buttons all have one).</summary>
    static GameObject Panel(string name, Transform parent, bool active = true)
    {
        // The RectTransform marks the object as UI, which makes Show skip printing its position.
        GameObject go = Obj(name, parent, typeof(RectTransform), typeof(Image));
        // An inactive object is invisible to Find and Show, together with everything under it.
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, bool active = true)
    {
        GameObject go = Obj(name, parent, typeof(RectTransform), typeof(Text));
        go.SetActive(active);
        return go.GetComponent<Text>();
    }

    /// <summary>
    /// The Button sits on a Panel, so buttons also carry an Image. A null onClick adds no listener,
    /// which callers use when the handler's component must be created after the button.
    /// </summary>
    static GameObject Btn(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        GameObject go = Panel(name, parent, active);
        Button b = go.AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return go;
    }

    /// <summary>
    /// Each piece gets a MeshCollider, MeshRenderer and Test. Its position is set after parenting,
    /// so it is a world position.
    /// </summary>
    static GameObject Piece(string name, Transform parent, Vector3 position)
    {
        GameObject go = Obj(name, parent, typeof(MeshCollider), typeof(MeshRenderer));
        go.transform.position = position;
        go.AddComponent<Test>();
        return go;
    }

    /// <summary>
    /// Sets the tag and a world position with z 0, returning the object so a call such as
    /// AddComponent can follow.
    /// </summary>
    static GameObject Place(GameObject go, string tag, float x, float y)
    {
        go.tag = tag;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    public static void Build(int index)
    {
        // Any nonzero index, even one outside 1 to 70, builds the level.
        if (index == 0) Scene0();
        else Level();
    }

    static void Scene0()
    {
        GameObject a = Obj("AudioManager", null);
        AudioManager am = a.AddComponent<AudioManager>();
        // Two separate AudioSources live on the same object.
        am.audio = a.AddComponent<AudioSource>();
        am.audio2 = a.AddComponent<AudioSource>();
        // The clips carry only names; an unmuted AudioSource.Play prints the name.
        am.button = new AudioClip { name = "button" };
        am.xishou = new AudioClip { name = "xishou" };
        am.xishouskill = new AudioClip { name = "xishouskill" };
        am.win = new AudioClip { name = "win" };
        Obj("ADManager", null).AddComponent<ADManager>();
        GameObject icons = Obj("IconManager", null, typeof(RectTransform));
        icons.AddComponent<IconManager>();
        Transform bottom = Obj("bottomIcons", icons.transform, typeof(RectTransform)).transform;
        Transform top = Obj("topIcons", icons.transform, typeof(RectTransform)).transform;
        // Icon01 to Icon04 go under bottomIcons and Icon05 and Icon06 under topIcons, with no
        // listeners.
        for (int i = 1; i <= 6; i++) Btn("Icon0" + i, i <= 4 ? bottom : top, null);
        Obj("LevelManager", null).AddComponent<LevelManager>();
        for (int i = 1; i <= 6; i++)
        {
            // Each sock is created as a root, then Register turns it and its children into assets
            // outside the world.
            GameObject sock = Obj("Sock" + i, null, typeof(MeshCollider), typeof(MeshRenderer));
            sock.AddComponent<SocketCollider>();
            Resources.Register("SocketModel/Sock" + i, sock);
        }
    }

    static void Level()
    {
        // 摄像机、火箭、漩涡
        GameObject cam = Obj("Main Camera", null, typeof(Camera));
        // The "MainCamera" tag is what lets Camera.main, used by Show, find this camera.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.GetComponent<Camera>().orthographicSize = 6;
        CameraSize size = cam.AddComponent<CameraSize>();
        size.initOrthoSize = 5;
        size.initWidth = 720;
        size.initHeight = 1280;
        // Drop is added but disabled.
        cam.AddComponent<Drop>().enabled = false;
        GameObject hj = Obj("HJ", cam.transform);
        hj.tag = "HuoJian";
        // Local z 10 with the camera at z -10 places HJ at world z 0, in the level's plane.
        hj.transform.localPosition = new Vector3(0, -3.3f, 10);
        Obj("dp", hj.transform, typeof(SpriteRenderer)).SetActive(false);
        // This depends on scene 0 having registered Sock1 first, which Program ensures by loading
        // scene 0 before any level.
        Object.Instantiate(Resources.Load("SocketModel/Sock1"), hj.transform);
        GameObject xw = Obj("xuanwo", cam.transform, typeof(SphereCollider));
        xw.tag = "Player";
        // The vortex starts at world (0, -1, 0) with a 1.5 radius sphere collider.
        xw.transform.localPosition = new Vector3(0, -1, 10);
        xw.GetComponent<SphereCollider>().radius = 1.5f;
        Obj("xifu", xw.transform, typeof(SpriteRenderer)).SetActive(false);
        GameObject arrow = Obj("number_jd_0", xw.transform, typeof(SpriteRenderer));
        arrow.SetActive(false);
        Move move = xw.AddComponent<Move>();
        // Move starts disabled, holding the camera and the hidden arrow.
        move.enabled = false;
        move.ca = cam;
        move.num = arrow;

        // 主界面
        GameObject canvas = Obj("Canvas", null, typeof(RectTransform));
        UIManager ui = canvas.AddComponent<UIManager>();
        Transform menu = Panel("Menu", canvas.transform).transform;
        // The Menu panel, not the Canvas object, is what UIManager holds as its canvas.
        ui.canvas = menu.gameObject;
        ui.level = Label("level", menu);
        ui.highScore = Label("highScore", menu);
        ui.progress = Obj("progress", menu, typeof(RectTransform), typeof(Slider)).GetComponent<Slider>();
        ui.progressText = Label("progressText", menu);
        Btn("StartButton", menu, ui.StartGame);
        ui.audioBt_On = Btn("audioBt_On", menu, ui.OnAudioClick_On);
        ui.audioBt_Off = Btn("audioBt_Off", menu, ui.OnAudioClick_Off);
        ui.shockBt_On = Btn("shockBt_On", menu, ui.OnShockClick_On);
        ui.shockBt_Off = Btn("shockBt_Off", menu, ui.OnShockClick_Off);
        ui.skinBt_On = Btn("skinBt_On", menu, ui.OnSkinClick_On);
        // skinBt_Off starts hidden while skinBt_On is shown.
        ui.skinBt_Off = Btn("skinBt_Off", menu, ui.OnSkinClick_Off, false);
        Btn("TS", menu, ui.TS);
        ui.content = Obj("content", Panel("SkinPanel", menu).transform, typeof(RectTransform)).GetComponent<RectTransform>();
        ui.content.anchoredPosition = new Vector2(-396, 0);
        ui.skinArr = new GameObject[6];
        ui.quanArr = new GameObject[6];
        for (int i = 1; i <= 6; i++)
        {
            // The copy is needed because a lambda captures the shared loop variable i. Without it,
            // "SKIN" + i would read 7 at click time for every button.
            string skin = "SKIN" + i;
            Transform s = Panel(skin, ui.content).transform;
            // Each SKINi holds a button kept in skinArr, a hidden Image kept in quanArr and an
            // "Image (1)" ad button. "SKIN3/Image (1)" finds the third ad button.
            ui.skinArr[i - 1] = Btn("Button", s, () => ui.OnSkinButton(skin));
            ui.quanArr[i - 1] = Panel("Image", s, false);
            Btn("Image (1)", s, () => ui.OnClickWatchAD(skin));
        }
        Btn("TestClick2", menu, ui.TestClick2);
        // The 70 level buttons sit inside this hidden panel, so "tap Level5" fails until it is
        // shown.
        ui.panel = Panel("LevelPanel", menu, false);
        for (int i = 1; i <= 70; i++)
        {
            // This copy is made for the same capture reason as skin above.
            string n = i.ToString();
            Btn("Level" + n, ui.panel.transform, () => ui.TestClick(n));
        }
        Btn("YDButton", menu, ui.YDButton);
        // Inside the hidden guide panel, g1, b1 and arrowY start shown and the rest start hidden.
        ui.XSYD = Panel("XSYD", menu, false);
        Transform yd = ui.XSYD.transform;
        ui.g1 = Panel("g1", yd);
        ui.g2 = Panel("g2", yd, false);
        ui.g3 = Panel("g3", yd, false);
        ui.b1 = Panel("b1", yd);
        ui.b2 = Panel("b2", yd, false);
        ui.b3 = Panel("b3", yd, false);
        ui.arrowZ = Btn("arrowZ", yd, ui.OnClickZuo, false);
        ui.arrowY = Btn("arrowY", yd, ui.OnClickYou);
        Btn("YDTC", yd, ui.YDTC);
        Btn("YDStart", yd, ui.YDStart);

        // 游戏界面
        GameObject js = Obj("Canvas_js", null, typeof(RectTransform));
        // UIManager2 and YD share the Canvas_js object.
        UIManager2 ui2 = js.AddComponent<UIManager2>();
        YD guide = js.AddComponent<YD>();
        Transform game = Panel("GamePanel", js.transform, false).transform;
        ui2.score = Label("score", game);
        GameObject slider = Obj("Slider", game, typeof(RectTransform), typeof(Slider));
        ui2.slider = slider.AddComponent<UpdataSlider>();
        // UpdataSlider lives on the slider object and holds that object's Slider.
        ui2.slider.slider = slider.GetComponent<Slider>();
        // Move, which lives on the vortex, gets its skill panel and fill image from the game UI.
        move.can = Panel("SkillCan", game, false);
        move.ima = Panel("SkillFill", move.can.transform).GetComponent<Image>();
        GameObject tip = Btn("Tip", game, null);
        // The listener is added after AnimEvents exists, since Btn needs its action at creation.
        tip.GetComponent<Button>().onClick.AddListener(tip.AddComponent<AnimEvents>().Enab);

        ui2.ResPanel = Panel("ResPanel", js.transform, false);
        ResAnim res = ui2.ResPanel.AddComponent<ResAnim>();
        // The same "te" label is held by UIManager2 and by ResAnim.
        ui2.tag = Label("te", ui2.ResPanel.transform, false);
        res.te = ui2.tag.gameObject;
        res.res = Btn("res", ui2.ResPanel.transform, ui2.OnClickFH, false);
        // ReFH is nested under the hidden res button, so both must be active before it shows.
        ui2.ReFH = Panel("ReFH", res.res.transform, false);
        res.skip = Btn("skip", ui2.ResPanel.transform, ui2.OnClickBack, false);

        ui2.SuccessPanel = Panel("SuccessPanel", js.transform, false);
        SuccessAnim win = ui2.SuccessPanel.AddComponent<SuccessAnim>();
        Transform sp = ui2.SuccessPanel.transform;
        ui2.level = Label("SuccessTitle", sp, false);
        // The title, high score and score labels are each shared between UIManager2 and
        // SuccessAnim.
        win.titlePanel = ui2.level.gameObject;
        ui2.highScore = Label("SuccessHigh", sp, false);
        win.highPanel = ui2.highScore.gameObject;
        ui2.successScore = Label("SuccessScore", sp, false);
        win.scorePanel = ui2.successScore.gameObject;
        win.backPanel = Btn("Next", sp, ui2.OnClickB, false);

        ui2.FailPanel = Panel("FailPanel", js.transform, false);
        FailAnim fail = ui2.FailPanel.AddComponent<FailAnim>();
        Transform fp = ui2.FailPanel.transform;
        fail.title = Panel("FailTitle", fp, false);
        ui2.FailHighScore = Label("FailHigh", fp, false);
        // FailAnim and UIManager2 share the fail labels in the same way.
        fail.highScore = ui2.FailHighScore.gameObject;
        ui2.FailScore = Label("FailScore", fp, false);
        fail.score = ui2.FailScore.gameObject;
        fail.restart = Btn("Restart", fp, ui2.OnClickRes, false);

        ui2.exit = Panel("exit", js.transform, false);
        Btn("Yes", ui2.exit.transform, ui2.OnClickExit_Yes);
        Btn("No", ui2.exit.transform, ui2.OnClickExit_No);

        guide.guide1 = Btn("guide1", js.transform, null, false);
        // The OnMouse handler is attached once the component exists, as with Tip.
        guide.guide1.GetComponent<Button>().onClick.AddListener(guide.guide1.AddComponent<OnMouse>().OnPointerDown);
        guide.guide3 = Panel("guide3", js.transform, false);
        Btn("YD2", guide.guide3.transform, guide.OnClickYD2);
        Btn("YD3", guide.guide3.transform, guide.OnClickYD3);
        guide.guide4 = Btn("guide4", js.transform, guide.OnClickYD4, false);

        // 关卡
        GameObject line = Obj("Line", null, typeof(MeshCollider));
        line.tag = "Line";
        // The line sits at world y 25 with a hidden xingxing child.
        line.transform.position = new Vector3(0, 25, 0);
        Obj("xingxing", line.transform).SetActive(false);
        Obj("Node", null).tag = "Node";
        // The cubes land at (-1, 2, 0), (0, 3, 0) and (1, 4, 0) for i from 1 to 3.
        for (int i = 1; i <= 3; i++) Piece("Cube" + i, null, new Vector3(i - 2, 1 + i, 0));
        Obj("Obstacle", null, typeof(MeshCollider)).transform.position = new Vector3(0, 5, 0);
        Place(Obj("Skill", null, typeof(MeshCollider)), "Skill", -1.5f, 3.5f);
        Place(Obj("ZY", null, typeof(MeshCollider)), "ZY", 1.5f, 6);
        Place(Obj("Single", null, typeof(MeshCollider)), "Single", -1.5f, 7);
        SkillM skills = Obj("SkillM", null).AddComponent<SkillM>();
        // The first character picks the list: "1a" and "1b" go to arr, "2a" and "2b" to arr2, and
        // the rest to arr3. Each group holds one piece at (0, 10, 0).
        foreach (string g in new[] { "1a", "1b", "2a", "2b", "3a", "3b" })
        {
            GameObject group = Obj("G" + g, null);
            Piece("P" + g, group.transform, new Vector3(0, 10, 0));
            (g[0] == '1' ? skills.arr : g[0] == '2' ? skills.arr2 : skills.arr3).Add(group);
        }
        foreach (char c in "ysatxupv")
        {
            // The names are yView through vView, eight in all at (0, 6, 0), each with its
            // Rigidbody position frozen and Around disabled.
            GameObject v = Obj(c + "View", null, typeof(Rigidbody), typeof(MeshRenderer));
            v.transform.position = new Vector3(0, 6, 0);
            v.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
            v.AddComponent<Around>().enabled = false;
            v.AddComponent<View>();
        }
        Obj("Around", null, typeof(MeshRenderer)).AddComponent<Around>();
        GameObject rev = Obj("Revolution", null, typeof(MeshRenderer));
        rev.transform.position = new Vector3(1, 3, 0);
        rev.AddComponent<Revolution>();
        Obj("FD", null, typeof(MeshRenderer)).AddComponent<FD>();
        Obj("TTTT", null, typeof(MeshRenderer)).AddComponent<TTTT>();
        Obj("VertAnim", null).AddComponent<VertAnim>();
        // 进入视野后才出现的技能环
        GameObject ring = Obj("Ring", null);
        ring.transform.position = new Vector3(0, 28.5f, 0);
        GameObject gg = Obj("GG", ring.transform);
        // Child positions are set after parenting, so they are world positions: GG at (2, 8, 0)
        // and GGPiece at (2, 8.5, 0).
        gg.transform.position = new Vector3(2, 8, 0);
        gg.AddComponent<GG>();
        GameObject ggPiece = Obj("GGPiece", ring.transform, typeof(SphereCollider), typeof(MeshCollider));
        // The piece uses the layer named "Player", and its mesh collider starts disabled.
        ggPiece.layer = LayerMask.NameToLayer("Player");
        ggPiece.transform.position = new Vector3(2, 8.5f, 0);
        ggPiece.GetComponent<MeshCollider>().enabled = false;
        GameObject sc = Obj("SkillCollider", Obj("RingMid", ring.transform).transform, typeof(MeshCollider));
        sc.GetComponent<MeshCollider>().enabled = false;
        sc.AddComponent<SkillCollider>();
        // The ring is deactivated after its children are built, and CheckCamera holds it in arrGo.
        ring.SetActive(false);
        CheckCamera check = Obj("CheckCamera", null).AddComponent<CheckCamera>();
        check.transform.position = new Vector3(0, 20, 0);
        check.arrGo = new[] { ring };
        // The skill zone keeps the "Untagged" tag at (2, 12), with a plain ball at (2, 11) just
        // below it.
        Place(Obj("SkillZone", null, typeof(SphereCollider)), "Untagged", 2, 12).AddComponent<Skill>();
        Place(Obj("ball_blue", null, typeof(SphereCollider)), "Untagged", 2, 11);
        Obj("FPS", null).AddComponent<FPS>();
    }
}
