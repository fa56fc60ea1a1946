/*
 * Plays the game end to end with xUnit. Each test calls Start, some with saved preference lines in
 * key=value form, then drives frames through commands and helper steps. It checks the printed
 * lines, sprite states, object positions and what was saved. Sounds are matched as "sound:
 * audios[N]" lines, and Digits reads a row of digit sprites back as text.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class GameTests
{
    /// <summary>
    /// Counts only lines equal to the text, so a line that merely contains it does not count.
    /// </summary>
    static int Count(string said, string line) => said.Split('\n').Count(l => l == line);

    /// <summary>
    /// Reads the slots array[0] to array[length-1] in order, skips hidden ones and joins their
    /// animation names. A digit played through PlayAnim(int) reads as that digit, so visible 6, 5,
    /// 1, 4 give "6514".
    /// </summary>
    static string Digits(string array, int length) => string.Concat(Enumerable.Range(0, length).Select(i => Sprite(array + "[" + i + "]")).Where(s => !s.hidden).Select(s => s.animation));

    /// <summary>The carrier is put far out at the given x; the flight goes on to the splash.</summary>
    static string FlyTo(float x)
    {
        var said = ToSeesaw() + Carried();
        Put("carrier", x, 8);
        return said + Until("sound: audios[8]", 900);
    }

    [Fact]
    public void G1_game_opens_with_the_camera_coming_down_and_the_geese_flying()
    {
        Start();
        Do("wait 21", "click butplay", "wait 100");
        // After 100 frames the camera is still at 22, the height GameScene gives it; 600 frames
        // later it has come down to 0.755.
        Assert.Equal(22, At("cam").y);
        Assert.Contains("sound: audios[15]", Do("wait 600"));
        Assert.Equal(0.755, At("cam").y, 0.01);
        for (var i = 0; i < 6; i++) Assert.Equal("fly", Sprite("goose[" + i + "]").animation);
    }

    [Fact]
    public void G2_a_press_after_50_frames_jumps_onto_the_seesaw_and_flings_the_chick()
    {
        Start();
        Do("wait 21", "click butplay", "wait 420");
        Assert.DoesNotContain("audios[6]", Do("hold 1")); // too early: nothing happens
        Do("wait 50");
        Assert.Contains("sound: audios[6]", Do("hold 1"));
        Assert.Equal("jump", Sprite("jumpchick").animation);
        Until("sound: audios[7]", 120);
        var chick = Find("chick").rigidbody;
        Assert.Equal("fly", Sprite("chick").animation);
        Assert.False(chick.isKinematic);
        Assert.True(chick.velocity.x > 0 && chick.velocity.y > 0);
    }

    [Fact]
    public void G3_a_goose_takes_the_chick_and_each_press_flaps_while_power_lasts()
    {
        Start();
        ToSeesaw();
        Assert.Contains("sound: audios[10]", Carried());
        var carrier = Find("carrier").rigidbody;
        var rising = carrier.velocity.y;
        Assert.Contains("sound: audios[12]", Do("hold 1"));
        Assert.True(carrier.velocity.y > rising + 8);
        // One flap takes the bar to 0.88. At 0.12 a flap, seven more leave 0.88 - 7 * 0.12 = 0.04,
        // which is too little for the ninth press.
        Assert.Equal(0.88, Find("powerbar").transform.localScale.x, 0.001);
        Assert.Equal("orange", Sprite("powerbar").animation);
        Assert.Equal(7, Count(Do("hold 1", "hold 1", "hold 1", "hold 1", "hold 1", "hold 1", "hold 1"), "sound: audios[12]"));
        Assert.DoesNotContain("audios[12]", Do("hold 1")); // too little power left
        Assert.Equal("red", Sprite("powerbar").animation);
        var power = Find("powerbar").transform.localScale.x;
        Do("wait 30");
        Assert.Equal(power + 0.02, Find("powerbar").transform.localScale.x, 0.001);
    }

    [Theory]
    [InlineData("fullpower", "regenerate", "sound: audios[0]", 100)]
    [InlineData("fullspeed", "rocket", "sound: audios[9]", 250)]
    [InlineData("rocket1000", "rocket1000", "sound: audios[9]", 1000)]
    public void G4_flying_through_a_pickup_fires_it_and_it_jumps_ahead(string pickup, string log, string sound, float ahead)
    {
        Start();
        ToSeesaw();
        Carried();
        Do("hold 1");
        var chick = At("chick");
        Put(pickup, chick.x, chick.y);
        var said = Do("wait 2");
        Assert.Equal(1, Count(said, log));
        Assert.Contains(sound, said);
        // The pickup has moved on at least ahead units past the chick's x: 100, 250 or 1000.
        Assert.True(At(pickup).x >= chick.x + ahead - 0.01);
        if (pickup == "fullpower")
        {
            Do("wait 10");
            Assert.Equal(1, Find("powerbar").transform.localScale.x);
            return;
        }
        Assert.Equal("burn", Sprite("rocka").animation);
        Assert.False(Sprite("rocka").hidden);
        // The rocket pickups show the burning rocka sprite and push the carrier faster than 20
        // units a second; after 250 frames the flame is hidden again.
        Assert.True(Find("carrier").rigidbody.velocity.x > 20);
        Do("wait 250");
        Assert.True(Sprite("rocka").hidden);
    }

    [Theory]
    [InlineData("obj[0]", "stone", "sound: audios[1]", "Get stopped by a rock")]
    [InlineData("obj[5]", "tree", "sound: audios[2]", "Get stopped by a tree trunk")]
    [InlineData("obj[9]", "island", "sound: audios[3]", null)]
    [InlineData("obj[12]", "dug", "sound: audios[4]", null)]
    [InlineData("obj[15]", "fish", "sound: audios[5]", "Get stopped by a fish")]
    public void G5_an_obstacle_ends_the_carry(string obstacle, string log, string sound, string special)
    {
        Start();
        ToSeesaw();
        Carried();
        var chick = At("chick");
        Put(obstacle, chick.x, chick.y);
        var said = Do("wait 2");
        Assert.Equal(1, Count(said, log));
        Assert.Contains(sound, said);
        Assert.Equal("crash", Sprite("chick").animation);
        // Only the duck crash, logged as dug, makes duck1 quack; every other obstacle leaves its
        // animation null.
        Assert.Equal(log == "dug" ? "quack" : null, Sprite("duck1").animation);
        said = Until("****************************", 900);
        if (special != null) Assert.Contains(special, said);
    }

    [Theory]
    [InlineData("", 650, true)]
    [InlineData("High=100000", 650, false)]
    [InlineData("", 0, false)]
    public void G6_the_splash_shows_the_distance_and_a_new_high_over_250_is_saved(string saved, float far, bool newHigh)
    {
        Start(saved);
        // With far 0 the chick is launched from the seesaw and never carried.
        var said = far > 0 ? FlyTo(far) : ToSeesaw() + Do("hold 1") + Until("sound: audios[8]", 900);
        var score = GameControl.score;
        var shown = Digits("nums", 6);
        // The digits show the score followed by one more digit, and the dot must lie between the
        // last two visible digits.
        Assert.Equal(score.ToString(), shown[..^1]);
        Assert.InRange(At("dot").x, At("nums[" + (shown.Length - 2) + "]").x, At("nums[" + (shown.Length - 1) + "]").x);
        Assert.False(Sprite("dot").hidden);
        Assert.Equal(score.ToString(), Digits("snum", 5));
        // Only an empty store with a flight at 650 shows and saves a new high; a saved 100000, or
        // a round without a carry, gives none.
        Assert.Equal(newHigh, !Sprite("newhigscore").hidden);
        Assert.Equal(newHigh, Saved().Contains("High=" + score));
        if (far == 0) return;
        Assert.Equal(1, Count(said, "meters: 600"));
        Assert.Equal(At("sign").x, int.Parse(Sprite("digit").animation) * 100);
        Assert.True(score > 600);
    }

    [Theory]
    [InlineData("Score=1", true)]
    [InlineData("Score=-1", false)]
    public void G7_the_round_ends_with_the_achievements_and_a_new_round_starts(string saved, bool post)
    {
        Start("Sound=1\n" + saved);
        ToSeesaw();
        Do("hold 1");
        var said = Until("sound: audios[8]", 900);
        Assert.Equal(post, said.Contains("POST THE SCORE"));
        Assert.Contains("samechicks: ", said);
        // This is where GameScene places the chick. 175 frames after the splash it is not back
        // yet; 10 frames later it is back, kinematic and ready for the next jump.
        var seesaw = new Vector3(-4.46f, -4.67f, 0);
        Do("wait 175");
        Assert.NotEqual(seesaw, At("chick"));
        Do("wait 10");
        Assert.Equal(seesaw, At("chick"));
        Assert.True(Find("chick").rigidbody.isKinematic);
        Assert.Contains("sound: audios[6]", Do("hold 1"));
    }

    [Fact]
    public void G8_pause_freezes_the_game_resume_goes_on_and_quit_returns_to_the_menu()
    {
        Start("Sound=1\nScore=1\nTips=3");
        ToSeesaw();
        Do("hold 1", "wait 10");
        Assert.Contains("sound: audios[13]", Do("click quitgame"));
        Assert.Contains("Tips=1", Saved());
        var jumping = At("jumpchick");
        Do("wait 30");
        Assert.Equal(jumping, At("jumpchick"));
        // Pause sets timeScale to 0, so Engine.Frame gives deltaTime 0; physics then adds no
        // gravity and nothing moves.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, At("whitebox").y);
        Assert.Equal("0", Sprite("tips").animation);
        Assert.False(Sprite("goose[0]").IsAnimating());

        Assert.Contains("hit.collider.gameObject.name: quitgame", Do("click 100 100"));
        Assert.Equal(-40, At("whitebox").y);
        Assert.True(Sprite("goose[0]").IsAnimating());
        Assert.NotEqual(jumping, At("jumpchick"));

        Do("click quitgame", "click 900 100");
        Assert.False(Sprite("loading").hidden);
        // Build names the script's object after its type, so the MainMenu object appears once the
        // menu scene is built; up to 100 frames are allowed for that.
        for (var i = 0; i < 100 && Find("MainMenu") == null; i++) Do("wait 1");
        Assert.Contains("sound: audios[1]", Do("wait 1"));
        Assert.False(Sprite("loading").hidden);
        Assert.Equal(20.95, At("cam").y, 0.01);
    }

    [Fact]
    public void G9_the_scenery_follows_the_chick_and_loops()
    {
        Start();
        ToSeesaw();
        var chick = At("chick");
        Assert.False(Sprite("mirror").hidden);
        // The mirror sits at -13 - y, which is the chick reflected about y -6.5, the water line
        // the probe runs along.
        Assert.Equal(new Vector3(chick.x, -13 - chick.y, 0), At("mirror"));
        Assert.Equal(-13, At("fish1").y);
        var duck = At("duck1col").x;
        Do("wait 20");
        Assert.InRange(At("duck1col").x - duck, -1, 1);
        Assert.NotEqual(duck, At("duck1col").x);

        Carried();
        Put("carrier", 30, 8);
        Do("wait 60");
        Assert.True(At("fish1").y > -13);
        chick = At("chick");
        // Grass follows at a tenth of the chick's x and clouds at a fifth, each within a small
        // margin.
        Assert.InRange(At("gras").x, chick.x * 0.1 - 0.1, chick.x * 0.1 + 0.1);
        Assert.InRange(At("clouds").x, chick.x * 0.2 - 0.2, chick.x * 0.2 + 0.2);
        Assert.Equal(At("goose[0]").x, At("goosemirror").x);
        Assert.Equal(-13.4, At("goosemirror").y + At("goose[0]").y, 0.001);

        // Every obstacle is moved to x -500, so the long flight meets none of them.
        for (var i = 0; i < 18; i++) Put("obj[" + i + "]", -500, -6);
        Put("carrier", 830, 8);
        for (var i = 0; i < 100 && At("chick").x < 815; i++) Do("wait 1");
        Do("wait 1");
        chick = At("chick");
        // Past 814.7 the grass restarts from there at a tenth of the further distance, within half
        // a unit. The water stands at 791, and every obstacle has been placed more than 50 ahead
        // of the chick.
        Assert.InRange(At("gras").x, (chick.x - 814.7) * 0.1 + 814.7 - 0.5, (chick.x - 814.7) * 0.1 + 814.7 + 0.5);
        Assert.Equal(791, At("water").x);
        for (var i = 0; i < 18; i++) Assert.True(At("obj[" + i + "]").x > chick.x + 50);
    }

    [Fact]
    public void G10_with_sound_off_nothing_plays()
    {
        Start("Sound=-1\nScore=1");
        var said = ToSeesaw() + Carried() + Do("hold 1") + Until("****************************", 900) + Do("click quitgame");
        // With Sound=-1 no "sound:" line is printed at any point: not in the round, the splash or
        // the quit click.
        Assert.DoesNotContain("sound:", said);
    }

    [Fact]
    public void G11_the_facebook_button_launches_while_the_new_high_blinks()
    {
        Start();
        FlyTo(650);
        Assert.False(Sprite("newhigscore").hidden);
        var said = Do("click facebookbut");
        Assert.Equal(1, Count(said, "launchfacebook"));
        Assert.Contains("sound: audios[13]", said);
    }

    [Fact]
    public void G12_the_probe_logs_what_it_runs_into()
    {
        Start();
        Do("wait 21", "click butplay", "wait 100");
        var probe = At("probe");
        Put("obj[0]", probe.x + 5, probe.y);
        // Running into a stone 5 units ahead is logged, yet the probe ends 10 further on. Being
        // kinematic it is never set back, and the stone has no rigidbody.
        Assert.Contains("colli: stone", Do("wait 10"));
        Assert.Equal(probe.x + 10, At("probe").x);
    }

    [Fact]
    public void Fish_in_a_row_and_the_same_goose_five_times_are_specials()
    {
        Start();
        var said = ToSeesaw();
        // Six rounds each end on obj[15], a fish. The fish-stop message comes once, then "5 FISH!"
        // and "5 SAME CHICKS!" once each, in that order.
        for (var round = 0; round < 6; round++)
        {
            Carried();
            var chick = At("chick");
            Put("obj[15]", chick.x, chick.y);
            said += Until("****************************", 900) + Do("wait 190", "hold 1");
        }
        Assert.Equal(1, Count(said, "Get stopped by a fish"));
        Assert.Equal(1, Count(said, "5 FISH!"));
        Assert.Equal(1, Count(said, "5 SAME CHICKS!"));
        Assert.True(said.IndexOf("5 FISH!") < said.IndexOf("5 SAME CHICKS!"));
    }
}
