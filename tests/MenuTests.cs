/*
 * Drives the menu through Host with frame waits and clicks, then checks the printed sound lines,
 * the saved prefs and the sprites' state and positions. Start overwrites the shared prefs file,
 * and Restart keeps it, which M3 uses to check that settings survive a new start.
 */
using Xunit;
using static Host;

public class MenuTests
{
    [Fact]
    public void M1_first_visit_fades_in_and_saves_the_defaults()
    {
        Start();
        var said = Do("wait 2", "click butplay");
        Assert.Contains("sound: audios[1]", said);
        Assert.DoesNotContain("audios[0]", said); // the click during the fade is ignored
        // Empty prefs make the first start write both defaults.
        Assert.Contains("Sound=1", Saved());
        Assert.Contains("Score=1", Saved());
        Assert.False(Sprite("whitesprite").hidden);
        // 2 + 18 = 20 frames after start, the fade is done, which is why the other tests wait 21
        // frames before clicking.
        Do("wait 18");
        Assert.True(Sprite("whitesprite").hidden);
        Assert.Equal(1, At("cam").y);
        Assert.False(Sprite("ins1").hidden);
        Assert.False(Sprite("ins2").hidden);
        Assert.True(Sprite("loading").hidden);
    }

    [Fact]
    public void M2_play_sweeps_up_and_loads_the_game_50_frames_later()
    {
        Start();
        Assert.Contains("sound: audios[0]", Do("wait 21", "click butplay"));
        // The loop stops after 100 frames, so a camera that never reaches 22 fails the next assert
        // instead of hanging.
        for (var i = 0; i < 100 && At("cam").y < 22; i++) Do("wait 1");
        Assert.Equal(22, At("cam").y);
        Do("wait 49");
        // The camera reached 22 one frame back, so GameAI appears only on the 50th frame after
        // that.
        Assert.Null(Find("GameAI"));
        Do("wait 1");
        Assert.NotNull(Find("GameAI"));
        // The tutorial: 5 s before the game starts and places the geese.
        Assert.DoesNotContain("audios[15]", Do("wait 295"));
        // The sound first plays in frames 296 to 305 after loading.
        Assert.Contains("audios[15]", Do("wait 10"));
    }

    [Fact]
    public void M3_options_flip_sound_and_auto_score_and_keep_them()
    {
        Start();
        Do("wait 21", "click butsoptions", "wait 60");
        Assert.Equal(20, At("menu").x, 1);
        Assert.Equal(0, At("submenu").y, 1);
        Assert.Equal("1", Sprite("onoffsound").animation);
        Assert.Equal("1", Sprite("onoffscore").animation);
        Assert.Contains("sound: audios[0]", Do("click butsound")); // clicks before it goes off
        // Sound is already off, so this click plays nothing.
        Assert.DoesNotContain("sound:", Do("click butauto"));
        Assert.Equal("0", Sprite("onoffsound").animation);
        Assert.Equal("0", Sprite("onoffscore").animation);
        Assert.Contains("Sound=-1", Saved());
        Assert.Contains("Score=-1", Saved());
        Do("click butback", "wait 60");
        Assert.Equal(0, At("menu").x, 1);

        // The file still holds Sound=-1 and Score=-1, so the butsound click is silent and turns
        // sound back on.
        Restart();
        Assert.DoesNotContain("sound:", Do("wait 21", "click butsoptions", "click butsound"));
        Assert.Contains("Sound=1", Saved());
        Assert.Equal("1", Sprite("onoffsound").animation);
        Assert.Equal("0", Sprite("onoffscore").animation);
    }

    /// <summary>
    /// The rows cover no saved high, a four-digit high and one over five digits, which shows as
    /// 99999.
    /// </summary>
    [Theory]
    [InlineData("", "0")]
    [InlineData("High=1234", "1234")]
    [InlineData("High=123456", "99999")]
    public void M4_score_page_shows_the_saved_high(string saved, string digits)
    {
        Start(saved);
        Assert.Contains("SHOW CURRENT HIGHSCORE", Do("wait 21", "click butscore", "wait 60"));
        for (var i = 0; i < 5; i++)
        {
            // With "1234", snum[0] to snum[3] show 1, 2, 3, 4 and snum[4] is hidden.
            Assert.Equal(i >= digits.Length, Sprite("snum[" + i + "]").hidden);
            if (i < digits.Length) Assert.Equal(digits.Substring(i, 1), Sprite("snum[" + i + "]").animation);
        }
        Assert.Equal(20, At("menu").x, 1);
        Assert.Equal(0, At("subscore").y, 1);
        Do("click butback", "wait 60");
        Assert.Equal(0, At("menu").x, 1);
        Assert.Equal(-16, At("subscore").y, 1);
    }

    [Fact]
    public void M5_without_a_score_service_the_first_button_group_shows()
    {
        Start();
        Do("wait 21");
        Assert.DoesNotContain("sound:", Do("click butachievements", "wait 60"));
        // The first group stays in place, and the menu does not slide.
        Assert.Equal(0, At("buts1").y);
        Assert.Equal(-30, At("buts2").y);
        Assert.Equal("0", Sprite("scores").animation);
        Assert.Equal(0, At("menu").x, 1);
    }
}
