/*
 * Plays each job of the game end to end through Run: a test seeds PlayerPrefs as space-separated
 * KEY:int=value pairs, scripts taps, waits, hits, touches and keys, then checks the screen dumps,
 * the [sdk] and [sound] lines, the error log and the prefs the game saved on quit. Reply(cmd, n)
 * picks the n-th time the same command was given, so the order of repeated commands in a script
 * decides which reply an index reads. One test also builds objects in-process and steps frames by
 * hand, and Icons writes the picture folders that Rules and Sdk use too.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, played through the example.</summary>
public class Jobs
{
    /// <summary>The guide has run once.</summary>
    public const string Played = "FIRSTGAME2:int=1";
    /// <summary>A player past the first run.</summary>
    public const string Saved = "FIRSTGAME:int=1 FIRSTGAME2:int=1 MUTE:int=1 SHOCK:int=1 LASTLEVEL:int=1 CURRENTSKIN:int=1 SKIN1:int=1";
    /// <summary>
    /// Starts a level, lets the rocket hit an obstacle and waits 1.1 seconds more; tests append
    /// their own commands after it, so their hit and show replies come from the losing run.
    /// </summary>
    public const string Lose = "tap StartButton;wait 1;hit Sock1(Clone) Obstacle;wait 1.1";

    [Fact]
    public void Start_opens_the_saved_level_muted_as_saved()
    {
        // A MUTE of 0 is the muted state: Sound_off_mutes_and_on_unmutes ends at MUTE 1 with sound
        // back on, so the TS tap here must print no [sound] line.
        Run r = new Run("show;tap TS", "FIRSTGAME:int=1 MUTE:int=0 LASTLEVEL:int=5 CURRENTSKIN:int=1");
        Assert.Contains("Canvas/Menu/level: \"难度 5\"", r.Reply("show"));
        Assert.DoesNotContain("[sound]", r.Reply("tap TS"));
        // LASTLEVEL 71 is what winning level 70 saves (see Rules), so the label shows a question
        // mark and the log must hold no failed load of index 71.
        Run all = new Run("show", "FIRSTGAME:int=1 LASTLEVEL:int=71");
        Assert.Contains("Canvas/Menu/level: \"难度 ?\"", all.Reply("show"));
        Assert.DoesNotContain("index 71 couldn't be loaded", all.Log);
    }

    [Fact]
    public void First_run_saves_the_defaults_and_shows_the_menu()
    {
        // An empty prefs file is a first run; Prefs holds what the game wrote before quitting, and
        // indexing a key it never saved throws, failing the test.
        Run r = new Run("show");
        // Each entry is key=value split on '='; for example "SKIN2=0" checks that Prefs["SKIN2"]
        // is "0".
        foreach (string kv in new[] { "MUTE=1", "SHOCK=1", "LASTLEVEL=1", "HIGHSCORE=0", "PROGRESS=0", "SKIN1=1", "SKIN2=0", "CURRENTSKIN=1", "SKILL=0" })
            Assert.Equal(kv.Split('=')[1], r.Prefs[kv.Split('=')[0]]);
        string show = r.Reply("show");
        Assert.Contains("Canvas/Menu/level: \"难度 1\"", show);
        Assert.Contains("Canvas/Menu/highScore: \"0\"", show);
        Assert.Contains("Canvas/Menu/progress: slider 0.00", show);
        Assert.Contains("Canvas/Menu/progressText: \"当前进度：0%\"", show);
        // Out is the whole standard output, not one command's reply, so these calls pass wherever
        // they print, startup included.
        Assert.Contains("[sdk] closeAd(banner)", r.Out);
        Assert.Contains("[sdk] GetIconCount()", r.Out);
    }

    [Fact]
    public void Sound_off_mutes_and_on_unmutes()
    {
        // Tapping audioBt_On still sounds the button, then swaps the icon to audioBt_Off; while
        // muted, both the TS tap and the audioBt_Off tap are silent, and only the second TS tap,
        // after sound is back, sounds again.
        Run r = new Run("tap audioBt_On;show;tap TS;tap audioBt_Off;tap TS");
        Assert.Contains("[sound] button", r.Reply("tap audioBt_On"));
        Assert.Contains("audioBt_Off: image", r.Reply("show"));
        Assert.DoesNotContain("audioBt_On:", r.Reply("show"));
        Assert.DoesNotContain("[sound]", r.Reply("tap TS"));
        Assert.DoesNotContain("[sound]", r.Reply("tap audioBt_Off"));
        // Index 1 is the second tap TS, made after audioBt_Off turned sound back on.
        Assert.Contains("[sound] button", r.Reply("tap TS", 1));
        Assert.Equal("1", r.Prefs["MUTE"]);
    }

    [Fact]
    public void Vibration_off_stops_the_taps_vibrating()
    {
        // Same pattern for vibration: shockBt_On turns it off without vibrating, the second TS tap
        // stays still, and shockBt_Off vibrates as it turns it back on, leaving SHOCK at 1.
        Run r = new Run("tap TS;tap shockBt_On;tap TS;tap shockBt_Off");
        Assert.Contains("[sdk] ShockPhone()", r.Reply("tap TS"));
        Assert.DoesNotContain("ShockPhone", r.Reply("tap shockBt_On"));
        Assert.DoesNotContain("ShockPhone", r.Reply("tap TS", 1));
        Assert.Contains("[sdk] ShockPhone()", r.Reply("tap shockBt_Off"));
        Assert.Equal("1", r.Prefs["SHOCK"]);
    }

    [Fact]
    public void Skin_panel_buttons_are_locked_until_the_slide_ends()
    {
        // A tap the game refuses prints a line starting with '!'. skinBt_Off right after skinBt_On
        // is refused, the one after a one-second wait prints no '!' at all, and the third
        // skinBt_On, tapped straight after the second, is refused again.
        Run r = new Run("tap skinBt_On;tap skinBt_Off;wait 1;tap skinBt_Off;tap skinBt_On;tap skinBt_On");
        Assert.Contains("! skinBt_Off is not interactable", r.Reply("tap skinBt_Off"));
        Assert.DoesNotContain("!", r.Reply("tap skinBt_Off", 1));
        Assert.Contains("! skinBt_On is not interactable", r.Reply("tap skinBt_On", 2));
    }

    [Fact]
    public void Choosing_a_skin_saves_it_and_swaps_the_rocket()
    {
        // Adding SKIN3:int=1 to Saved lets skin 3 be chosen; after the tap and a short wait
        // CURRENTSKIN is 3, the image has moved from SKIN1 to SKIN3, and exactly one rocket clone
        // sits under HJ, so the old one was replaced rather than joined.
        Run r = new Run("tap SKIN3/Button;wait 0.1;show", Saved + " SKIN3:int=1");
        Assert.Equal("3", r.Prefs["CURRENTSKIN"]);
        string show = r.Reply("show");
        Assert.Contains("SKIN3/Image: image", show);
        Assert.DoesNotContain("SKIN1/Image: image", show);
        Assert.Single(Regex.Matches(show, @"HJ/Sock1\(Clone\) at"));
    }

    [Fact]
    public void A_watched_ad_unlocks_a_skin_and_a_failed_one_does_not()
    {
        // On a first run SKIN2 is 0 and its Image (1) is shown; with no AD_RESULT set, tapping it
        // opens the skin ad, which counts as watched, saving SKIN2 as 1 and putting Texture/2 on
        // the button.
        Run r = new Run("wait 0.2;show;tap SKIN2/Image (1);wait 0.1;show");
        Assert.Contains("SKIN2/Image (1): image", r.Reply("show"));
        Assert.Contains("[sdk] openAd(skin)", r.Reply("tap SKIN2/Image (1)"));
        Assert.Equal("1", r.Prefs["SKIN2"]);
        // The trailing newline makes the match end right after Texture/2, so a longer name such as
        // Texture/20 would not pass.
        Assert.Contains("SKIN2/Button: image Texture/2\n", r.Reply("show", 1));
        // The third argument becomes an environment variable; with AD_RESULT=fail SKIN2 stays 0
        // and the later show lists no SKIN2/Image (1) line.
        Run f = new Run("tap SKIN2/Image (1);wait 0.2;show", "", "AD_RESULT=fail");
        Assert.Equal("0", f.Prefs["SKIN2"]);
        Assert.DoesNotContain("SKIN2/Image (1)", f.Reply("show"));
    }

    [Fact]
    public void Starting_a_level_shows_the_game_and_the_guide_the_first_time()
    {
        // One script walks the whole first-run guide. guide1 is shown at the start; tapping it and
        // waiting 2.1 seconds brings guide3 with YD2; YD2 and 7.1 seconds bring guide4; a tap and
        // a second on guide4 leave no guide on screen. Each show index below matches one of these
        // steps.
        Run r = new Run("tap StartButton;show;tap guide1;wait 2.1;show;tap YD2;wait 7.1;show;tap guide4;wait 1;show");
        Assert.Contains("[sdk] openAd(banner)", r.Reply("tap StartButton"));
        Assert.DoesNotContain("Canvas/Menu", r.Reply("show"));
        Assert.Contains("Canvas_js/GamePanel: image", r.Reply("show"));
        Assert.Contains("Canvas_js/guide1", r.Reply("show"));
        Assert.Contains("Canvas_js/guide3/YD2", r.Reply("show", 1));
        Assert.DoesNotContain("guide1", r.Reply("show", 1));
        Assert.Contains("Canvas_js/guide4", r.Reply("show", 2));
        Assert.DoesNotContain("guide", r.Reply("show", 3));
        // Finishing the guide saves FIRSTGAME2 as 1, the same pair that Played seeds to skip it.
        Assert.Equal("1", r.Prefs["FIRSTGAME2"]);
        Run again = new Run("tap StartButton;wait 1;show", Played);
        Assert.DoesNotContain("guide", again.Reply("show"));
        // At returns null when the path is not in that show, so indexing [1] then throws and fails
        // the test rather than passing.
        Assert.True(again.At("Main Camera/xuanwo")[1] > 0);
    }

    [Fact]
    public void Tutorial_pages_turn_and_close()
    {
        // Each show index is one step: g1 without arrowZ, arrowY to g2 where arrowZ appears,
        // arrowY to g3 where arrowY is gone, arrowZ back to g2, YDTC closing the whole XSYD page,
        // then YDButton and YDStart opening the game panel.
        Run r = new Run("tap YDButton;show;tap arrowY;show;tap arrowY;show;tap arrowZ;show;tap YDTC;show;tap YDButton;tap YDStart;show");
        Assert.Contains("XSYD/g1", r.Reply("show"));
        Assert.DoesNotContain("arrowZ", r.Reply("show"));
        Assert.Contains("XSYD/g2", r.Reply("show", 1));
        Assert.Contains("XSYD/arrowZ", r.Reply("show", 1));
        Assert.Contains("XSYD/g3", r.Reply("show", 2));
        Assert.DoesNotContain("arrowY", r.Reply("show", 2));
        Assert.Contains("XSYD/g2", r.Reply("show", 3));
        Assert.DoesNotContain("XSYD", r.Reply("show", 4));
        Assert.Contains("Canvas_js/GamePanel", r.Reply("show", 5));
    }

    [Fact]
    public void Feedback_opens_on_the_sdk()
    {
        // A single tap of TS is enough for the feedback call to reach the sdk.
        Assert.Contains("[sdk] OpenFeedback()", new Run("tap TS").Reply("tap TS"));
    }

    [Fact]
    public void Level_picker_loads_the_chosen_level()
    {
        // TestClick2 opens the level panel, which lists buttons up to Level70; tapping Level5 then
        // puts 5 on the menu label.
        Run r = new Run("tap TestClick2;show;tap Level5;wait 0.1;show");
        Assert.Contains("LevelPanel/Level70", r.Reply("show"));
        Assert.Contains("Canvas/Menu/level: \"难度 5\"", r.Reply("show", 1));
    }

    [Fact]
    public void Camera_rises_and_a_drag_moves_the_vortex()
    {
        // Drags 100 pixels right while the second coordinate falls by 100. x must rise by 0.78 to
        // two decimals, and y must sit at the rocket's y plus 3.82, minus 1, minus the same 0.78,
        // to one decimal. Show 2, after release and a second, needs the rocket more than one unit
        // higher.
        Run r = new Run("tap StartButton;wait 1;show;touch 360 640;touch 460 540;wait 0.1;show;release;wait 1;show", Played);
        float[] before = r.At("Main Camera/xuanwo"), dragged = r.At("Main Camera/xuanwo", 1), rocket = r.At("Main Camera/HJ/Sock1(Clone)", 1);
        Assert.Equal(before[0] + 0.78f, dragged[0], 2);
        Assert.Equal(rocket[1] + 3.82f - 1 - 0.78f, dragged[1], 1);
        Assert.True(r.At("Main Camera/HJ/Sock1(Clone)", 2)[1] > rocket[1] + 1);
        // The first show also carries a GUI label reading 60.00.
        Assert.Contains("GUI: \" 60.00\"", r.Reply("show"));
    }

    [Fact]
    public void The_vortex_swallows_an_object_and_scores()
    {
        // The swallow sound lands in the reply of the following wait, not of the hit, and after
        // half a second the score reads 1 and Cube1 has left the world list.
        Run r = new Run("tap StartButton;show;hit xuanwo Cube1;wait 0.5;show", Played);
        Assert.Contains("Cube1 at", r.Reply("show"));
        Assert.Contains("[sound] xishou", r.Reply("wait 0.5"));
        Assert.Contains("Canvas_js/GamePanel/score: \"1\"", r.Reply("show", 1));
        Assert.DoesNotContain("Cube1 at", r.Reply("show", 1));
    }

    [Fact]
    public void Progress_bar_follows_the_rocket_to_the_line()
    {
        // Progress is read off the slider line of each show: about 0.09 after one second and about
        // 0.29 after five, so roughly 0.05 a second, each with a margin of 0.02.
        Run r = new Run("tap StartButton;wait 1;show;wait 4;show", Played);
        float first = float.Parse(Regex.Match(r.Reply("show"), @"Slider: slider ([\d.]+)").Groups[1].Value);
        float later = float.Parse(Regex.Match(r.Reply("show", 1), @"Slider: slider ([\d.]+)").Groups[1].Value);
        Assert.InRange(first, 0.07f, 0.11f);
        Assert.InRange(later, 0.27f, 0.31f);
    }

    [Fact]
    public void Reaching_the_line_wins_the_level()
    {
        // Swallowing Cube1 first makes the score 1, so the Line hit reports finishLevel(1, 1),
        // level 1 and that score. Shows 0, 1 and 2 come 2.1 seconds later, 3.1 seconds after that,
        // and after Next: the title first, then the high and current scores, then the menu at
        // level 2, with LASTLEVEL 2, HIGHSCORE 1, and PROGRESS and SKILL cleared.
        Run r = new Run("tap StartButton;hit xuanwo Cube1;wait 0.5;hit Sock1(Clone) Line;wait 2.1;show;wait 3.1;show;tap Next;wait 0.1;show", Played);
        Assert.Contains("[sound] win", r.Reply("hit Sock1(Clone) Line"));
        Assert.Contains("[sdk] finishLevel(1, 1)", r.Reply("hit Sock1(Clone) Line"));
        Assert.Contains("[sdk] openAd(level_win)", r.Reply("wait 2.1"));
        Assert.Contains("SuccessPanel/SuccessTitle: \"难度1完成\"", r.Reply("show"));
        Assert.Contains("SuccessPanel/SuccessHigh: \"1\"", r.Reply("show", 1));
        Assert.Contains("SuccessPanel/SuccessScore: \"1\"", r.Reply("show", 1));
        Assert.Contains("Canvas/Menu/level: \"难度 2\"", r.Reply("show", 2));
        Assert.Equal("2", r.Prefs["LASTLEVEL"]);
        Assert.Equal("1", r.Prefs["HIGHSCORE"]);
        Assert.Equal("0", r.Prefs["PROGRESS"]);
        Assert.Equal("0", r.Prefs["SKILL"]);
    }

    [Fact]
    public void Touching_an_obstacle_loses_and_offers_a_revive()
    {
        // Losing level 1 with no score reports failLevel(1, 0), raises SKILL from 0 to 1 and saves
        // the progress reached, about 0.1.
        Run r = new Run(Lose + ";show;wait 1;show", Played);
        Assert.Contains("[sdk] failLevel(1, 0)", r.Reply("hit Sock1(Clone) Obstacle"));
        Assert.Equal("1", r.Prefs["SKILL"]);
        // Parsed with the invariant culture so that a '.' in the saved value reads the same under
        // any locale.
        float progress = float.Parse(r.Prefs["PROGRESS"], System.Globalization.CultureInfo.InvariantCulture);
        Assert.InRange(progress, 0.05f, 0.15f);
        // The revive text shows what is left in percent: a saved progress of 0.09 rounds to 9, so
        // the panel must say 91%.
        Assert.Contains("ResPanel/te: \"还差<color=#FFC336>" + (100 - (int)System.Math.Round(progress * 100)) + "% </color>", r.Reply("show"));
        Assert.Contains("ResPanel/skip", r.Reply("show"));
        // Two shows a second apart give the vortex the same position, so it does not move while
        // the panel is up.
        Assert.Equal(r.At("Main Camera/xuanwo"), r.At("Main Camera/xuanwo", 1));
    }

    [Fact]
    public void A_watched_ad_revives_and_a_failed_one_restarts()
    {
        // With the default ad result, res opens the level_fail_mfzs ad, the panel closes, the
        // vortex gains its xifu and number_jd_0 children, and a second later it is more than one
        // unit higher. With AD_RESULT=fail the panel already lacks ReFH, and tapping res lands
        // back on the menu at level 1.
        Run r = new Run(Lose + ";show;tap res;wait 0.1;show;wait 1;show", Played);
        Assert.Contains("ResPanel/res/ReFH", r.Reply("show"));
        Assert.Contains("[sdk] openAd(level_fail_mfzs)", r.Reply("tap res"));
        Assert.DoesNotContain("ResPanel", r.Reply("show", 1));
        Assert.NotNull(r.At("Main Camera/xuanwo/xifu", 1));
        Assert.NotNull(r.At("Main Camera/xuanwo/number_jd_0", 1));
        Assert.True(r.At("Main Camera/xuanwo", 2)[1] > r.At("Main Camera/xuanwo", 1)[1] + 1);
        Run f = new Run(Lose + ";show;tap res;wait 0.1;show", Played, "AD_RESULT=fail");
        Assert.DoesNotContain("ReFH", f.Reply("show"));
        Assert.Contains("Canvas/Menu/level: \"难度 1\"", f.Reply("show", 1));
    }

    [Fact]
    public void Giving_up_shows_the_scores_and_restart_replays()
    {
        // Skip opens the level_fail ad and, 1.3 seconds on, the fail panel with the high and
        // current scores both 0; Restart then leaves the menu showing level 1.
        Run r = new Run(Lose + ";tap skip;wait 1.3;show;tap Restart;wait 0.1;show", Played);
        Assert.Contains("[sdk] openAd(level_fail)", r.Reply("tap skip"));
        Assert.Contains("FailPanel/FailHigh: \"0\"", r.Reply("show"));
        Assert.Contains("FailPanel/FailScore: \"0\"", r.Reply("show"));
        Assert.Contains("FailPanel/Restart", r.Reply("show"));
        Assert.Contains("Canvas/Menu/level: \"难度 1\"", r.Reply("show", 1));
    }

    [Fact]
    public void Skills_enlarge_the_vortex_and_shield_the_rocket()
    {
        // One Skill pickup fills the bar to 0.5 after a second. 1.1 seconds later the vortex has
        // xifu and the rocket has dp, and the Obstacle hit that follows never sends failLevel.
        // Five seconds on, xifu is gone, and a SkillZone hit with ball_blue shows that ball's
        // Circle.
        Run r = new Run("tap StartButton;hit xuanwo Skill;wait 1;show;wait 1.1;show;hit Sock1(Clone) Obstacle;wait 5;show;hit SkillZone ball_blue;show", Played);
        Assert.Contains("SkillCan/SkillFill: image - fill 0.5", r.Reply("show"));
        Assert.NotNull(r.At("Main Camera/xuanwo/xifu", 1));
        Assert.NotNull(r.At("Main Camera/HJ/dp", 1));
        Assert.DoesNotContain("failLevel", r.Out);
        Assert.Null(r.At("Main Camera/xuanwo/xifu", 2));
        Assert.NotNull(r.At("ball_blue/Circle", 3));
        // Appended to Saved, SKILL:int=3 becomes one more prefs line; swallowing P1a and then P1b
        // shows xifu on the vortex, while the two together put only 1 on the score.
        Run lost = new Run("tap StartButton;hit xuanwo P1a;hit xuanwo P1b;wait 1;show", Saved + " SKILL:int=3");
        Assert.NotNull(lost.At("Main Camera/xuanwo/xifu"));
        Assert.Contains("score: \"1\"", lost.Reply("show"));
    }

    [Fact]
    public void Level_objects_move_once_in_view()
    {
        // Expected in show 1, after the right-arrow key, the Tip tap and 2.5 seconds: TTTT at
        // (0.5, 0), tView at (-1.6, 6), uView at (0, 7.6), and Revolution somewhere other than in
        // show 0. Tip is gone by then, and ten more seconds plus a SkillCollider hit on the vortex
        // must leave the two log lines checked below.
        Run r = new Run("tap StartButton;show;key RightArrow;tap Tip;wait 2.5;show;wait 10;hit xuanwo SkillCollider;wait 0.1", Played);
        Assert.Equal(new[] { 0.5f, 0f }, r.At("TTTT", 1));
        Assert.Equal(new[] { -1.6f, 6f }, r.At("tView", 1));
        Assert.Equal(new[] { 0f, 7.6f }, r.At("uView", 1));
        Assert.NotEqual(r.At("Revolution"), r.At("Revolution", 1));
        Assert.Contains("GamePanel/Tip", r.Reply("show"));
        Assert.DoesNotContain("Tip", r.Reply("show", 1));
        Assert.Contains("检测到物体GGPiece", r.Log);
        Assert.Contains("触发技能", r.Log);
        // A 'p' object slides from where it stands; in-process, so its whole way can be read.
        GameObject cam = new GameObject("Main Camera", typeof(Camera));
        // Tagged MainCamera, the tag that Camera.main looks up.
        cam.tag = "MainCamera";
        GameObject p = new GameObject("pView", typeof(Rigidbody), typeof(View));
        p.transform.position = new Vector3(1, 2, 0);
        // After 40 calls, x must go from 1 to -47, a move of 48 units or 1.2 per call on average,
        // while y stays at 2.
        for (int i = 0; i < 40; i++) PlayerLoop.RunFrame();
        Assert.Equal(new[] { -47f, 2f }, new[] { p.transform.position.x, p.transform.position.y });
    }

    [Fact]
    public void Back_key_opens_the_exit_panel()
    {
        // Escape asks the sdk whether exit is supported and opens the exit_game ad. No closes the
        // exit panel, and Yes after a second Escape prints ApplicationExit() with Application.Quit
        // on the very next line.
        Run r = new Run("key Escape;show;tap No;show;key Escape;tap Yes;show");
        Assert.Contains("[sdk] isSupportExit()", r.Reply("key Escape"));
        Assert.Contains("[sdk] openAd(exit_game)", r.Reply("key Escape"));
        Assert.Contains("Canvas_js/exit/Yes", r.Reply("show"));
        Assert.DoesNotContain("exit", r.Reply("show", 1));
        Assert.Contains("[sdk] ApplicationExit()\nApplication.Quit", r.Reply("tap Yes"));
        Assert.DoesNotContain("> show", r.Reply("tap Yes"));
    }

    [Fact]
    public void Swallow_sounds_at_most_once_a_tenth_of_a_second()
    {
        // Counting from the first hit's echo, the three back-to-back swallows may print one or two
        // swallow sounds, never none and never three.
        Run r = new Run("tap StartButton;hit xuanwo Cube1;hit xuanwo Cube2;hit xuanwo Cube3;wait 1", Played);
        string span = r.Out.Substring(r.Out.IndexOf("> hit xuanwo Cube1"));
        Assert.InRange(Regex.Matches(span, @"\[sound\] xishou").Count, 1, 2);
    }

    [Fact]
    public void Promotion_icons_show_their_games_and_swap_on_a_click()
    {
        // Five good pictures fill the bottom row, Icon01 to Icon04, with a to d and no top row.
        // Tapping Icon02 reports index 1 with b.png and puts e.png, the one not shown, into that
        // slot. A folder whose first picture is broken logs a load failure.
        string dir = Icons(5, true);
        Run r = new Run("show;tap Icon02;wait 0.1;show", "", "PROMO_ICONS=" + dir);
        Assert.Contains("IconManager/bottomIcons/Icon01: image a.png", r.Reply("show"));
        Assert.Contains("IconManager/bottomIcons/Icon04: image d.png", r.Reply("show"));
        Assert.DoesNotContain("topIcons", r.Reply("show"));
        Assert.Contains("[sdk] OnIconClicked(1 b.png)", r.Reply("tap Icon02"));
        Assert.Contains("IconManager/bottomIcons/Icon02: image e.png", r.Reply("show", 1));
        Assert.Contains("图片加载失败", new Run("show", "", "PROMO_ICONS=" + Icons(5, false)).Log);
    }

    /// <summary>A folder of n one-pixel pictures a.png, b.png, ...; the first one broken unless good.</summary>
    public static string Icons(int n, bool good)
    {
        // The folder is icons/<n> beside the test binaries, with "broken" appended for a bad set,
        // so good and bad sets of one size never share files; an existing folder is reused and its
        // files are rewritten.
        string dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.AppContext.BaseDirectory, "icons", n + (good ? "" : "broken"))).FullName;
        // The good picture's bytes, written to every file except the first file of a broken set.
        byte[] png = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        for (int i = 0; i < n; i++)
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, (char)('a' + i) + ".png"), good || i > 0 ? png : new byte[] { 1, 2, 3 });
        return dir;
    }
}
