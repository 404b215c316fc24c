/*
 * Checks the edge cases beneath the game's jobs through the same Run harness: how many promotion
 * rows show for a given game count, how far a drag may move the vortex, what happens past the last
 * level, which rocket hits end a run, from which level the SkillM pairs change, and that a locked
 * skin ignores taps.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class Rules
{
    /// <summary>
    /// Runs the game with that many good pictures and names the rows shown: "top" if topIcons has
    /// an Icon05, "bottom" if bottomIcons has an Icon01, so 6 games give "topbottom".
    /// </summary>
    static string Rows(int games)
    {
        string show = new Run("show", "", "PROMO_ICONS=" + Jobs.Icons(games, true)).Reply("show");
        return (show.Contains("topIcons/Icon05") ? "top" : "") + (show.Contains("bottomIcons/Icon01") ? "bottom" : "");
    }

    [Fact]
    public void IconManager_picks_the_rows_by_game_count_and_a_full_screen_only_reports_a_click()
    {
        Assert.Equal("", Rows(1));
        Assert.Equal("top", Rows(2));
        Assert.Equal("bottom", Rows(5));
        Assert.Equal("topbottom", Rows(6));
        // With four pictures, a tap on Icon02 still reports b.png, but the slot keeps b.png.
        Run full = new Run("tap Icon02;wait 0.1;show", "", "PROMO_ICONS=" + Jobs.Icons(4, true));
        Assert.Contains("[sdk] OnIconClicked(1 b.png)", full.Out);
        Assert.Contains("bottomIcons/Icon02: image b.png", full.Reply("show"));
    }

    [Fact]
    public void Move_keeps_the_vortex_inside_the_screen()
    {
        // Touches far off screen clamp the vortex: x to 2.5 or -2.5, and y to the rocket's y plus
        // 3.82, minus or plus 4.744, that is 0.924 below the rocket or 8.564 above it.
        Run r = new Run("tap StartButton;touch 360 640;touch 2000 -2000;wait 0.1;show;touch -2000 3000;wait 0.1;show", Jobs.Played);
        float[] low = r.At("Main Camera/xuanwo"), high = r.At("Main Camera/xuanwo", 1);
        Assert.Equal(2.5f, low[0], 2);
        Assert.Equal(r.At("Main Camera/HJ/Sock1(Clone)")[1] + 3.82f - 4.744f, low[1], 1);
        Assert.Equal(-2.5f, high[0], 2);
        Assert.Equal(r.At("Main Camera/HJ/Sock1(Clone)", 1)[1] + 3.82f + 4.744f, high[1], 1);
    }

    [Fact]
    public void Winning_level_70_finishes_the_game_and_71_stays_71()
    {
        // Winning level 70 saves 71; at 71 the title shows a full-width question mark, unlike the
        // menu label, and LASTLEVEL stays 71.
        Run last = new Run("tap StartButton;hit Sock1(Clone) Line;wait 2.1;show;wait 3.1;tap Next;wait 0.1;show", Jobs.Saved.Replace("LASTLEVEL:int=1", "LASTLEVEL:int=70"));
        Assert.Contains("SuccessTitle: \"难度70完成\"", last.Reply("show"));
        Assert.Contains("Canvas/Menu/level: \"难度 ?\"", last.Reply("show", 1));
        Assert.Equal("71", last.Prefs["LASTLEVEL"]);
        Run all = new Run("tap StartButton;hit Sock1(Clone) Line;wait 2.1;show", Jobs.Saved.Replace("LASTLEVEL:int=1", "LASTLEVEL:int=71"));
        Assert.Contains("SuccessTitle: \"难度？完成\"", all.Reply("show"));
        Assert.Equal("71", all.Prefs["LASTLEVEL"]);
    }

    [Fact]
    public void The_vortex_and_ZY_and_Single_do_not_lose_and_a_second_hit_is_not_counted()
    {
        // Only the Obstacle hit sends failLevel; the Cube1 hit after it adds no second one, and
        // SKILL rises once.
        Run r = new Run("tap StartButton;hit Sock1(Clone) xuanwo;hit Sock1(Clone) ZY;hit Sock1(Clone) Single;wait 0.2;show;hit Sock1(Clone) Obstacle;hit Sock1(Clone) Cube1;wait 0.2", Jobs.Played);
        Assert.DoesNotContain("ResPanel", r.Reply("show"));
        Assert.Single(Regex.Matches(r.Out, "failLevel"));
        Assert.Equal("1", r.Prefs["SKILL"]);
    }

    [Fact]
    public void SkillM_turns_the_second_group_from_level_16_on()
    {
        // With SKILL 6 both P2 objects score at level 15, but from level 16 the pair scores 1 and
        // gives the vortex xifu.
        string script = "tap StartButton;hit xuanwo P2a;hit xuanwo P2b;wait 1;show", at6 = Jobs.Saved + " SKILL:int=6";
        Assert.Contains("score: \"2\"", new Run(script, at6.Replace("LASTLEVEL:int=1", "LASTLEVEL:int=15")).Reply("show"));
        Run r = new Run(script, at6.Replace("LASTLEVEL:int=1", "LASTLEVEL:int=16"));
        Assert.Contains("score: \"1\"", r.Reply("show"));
        Assert.NotNull(r.At("Main Camera/xuanwo/xifu"));
    }

    [Fact]
    public void A_locked_skin_refuses_a_tap()
    {
        Run r = new Run("tap SKIN2/Button");
        Assert.Contains("! SKIN2/Button is not interactable", r.Reply("tap SKIN2/Button"));
        Assert.Equal("1", r.Prefs["CURRENTSKIN"]);
    }
}
