using System;
using System.IO;
using Area730.Notifications;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, at their edges.
/// </summary>
public class RuleTests
{
    [Fact]
    public void Each_cooldown_refuses_with_the_time_left_and_ends_on_time()
    {
        Play.Launch();
        Saves_J.lastCrazy = DateTime.Now.AddSeconds(-80.5);
        // The crazy offer waits 300 seconds, and 300 − 80.5 = 219.5 leaves 03:39, so the half
        // second is dropped rather than rounded up.
        Assert.Equal("Crazy offer will be available in 03:39", Play.Toast("AdManager ShowVideo 1"));
        Saves_J.lastCrazy = DateTime.Now.AddMinutes(-5.01);
        Play.Tap("AdManager ShowVideo 1");
        // The offer takes 500 from the 1000000 clicks of a fresh save.
        Assert.Equal(999500, Saves_J.clicksNeed);

        Saves_J.lastGift = DateTime.Now.AddSeconds(-195.5);
        // The gift waits 600 seconds: 600 − 195.5 = 404.5 shows as 06:44. Once claimed, it takes
        // another 100 clicks, down to 999400.
        Assert.Equal("Next in 06:44", Play.Toast("AdManager ShowVideoGift"));
        Saves_J.lastGift = DateTime.Now.AddMinutes(-10.01);
        Play.Tap("AdManager ShowVideoGift");
        Assert.Equal(999400, Saves_J.clicksNeed);

        Saves_J.lastBoost = DateTime.Now.AddSeconds(-150.5);
        // The boost also waits 600 seconds: 600 − 150.5 = 449.5 gives 07:29.
        Assert.Equal("Boost x2 will be available in 07:29 minutes ", Play.Toast("Boosters StartBoostBooster"));
        Saves_J.lastBoost = DateTime.Now.AddMinutes(-10.01);
        Play.Tap("Boosters StartBoostBooster");
        Assert.Contains("BoostTimer", Play.Screen);

        Saves_J.spinLifes = 0;
        Saves_J.lastSpin = DateTime.Now - new TimeSpan(0, 1, 20, 10, 500);
        // With no spins left, the wait is three hours: 10800 − 4810.5 = 5989.5 seconds shows as
        // 1:39:49.
        Assert.Equal("New spins will be available in 1:39:49", Play.Toast("Spin PlaySpin"));
    }

    /// <summary>
    /// At 23 hours nothing is given and the day stays 3. At 49 hours 500 clicks are given and the
    /// day is left at 2, so the streak starts over rather than going on to 4.
    /// </summary>
    [Theory]
    [InlineData(23, 3, 0, 3)]
    [InlineData(25, 3, 500, 4)]
    [InlineData(49, 3, 500, 2)]
    [InlineData(25, 7, 1000, 8)]
    public void Daily_bonus_is_due_after_24_hours_and_the_streak_breaks_after_48(int hoursAgo, int day, int bonus, int nextDay)
    {
        Play.Launch();
        Saves_J.firstStart = false;
        Saves_J.wasShownDaylik = true;
        Saves_J.dailyDay = day;
        Saves_J.lastDaylikTime = DateTime.Now.AddHours(-hoursAgo);
        // Relaunching with the saves kept is what lets startup judge the daily bonus from these
        // values.
        Play.Launch(keepSaves: true);
        if (bonus == 0)
        {
            Assert.DoesNotContain("DaylikAlert", Play.Screen);
        }
        else
        {
            Assert.Contains("DaylikAlert: We give you " + bonus + " bonus clicks", Play.Screen);
            Play.Tap("Daylik GetDaylikReward");
        }
        Assert.Equal(1000000 - bonus, Saves_J.clicksNeed);
        Assert.Equal(nextDay, Saves_J.dailyDay);
    }

    /// <summary>
    /// Each pair sits on a step of the table: 500 up to 30, then 600 from 31, 700 from 56, 800 from
    /// 76, 900 from 91 and 1000 from 97.
    /// </summary>
    [Theory]
    [InlineData(30, 500)]
    [InlineData(31, 600)]
    [InlineData(55, 600)]
    [InlineData(56, 700)]
    [InlineData(75, 700)]
    [InlineData(76, 800)]
    [InlineData(90, 800)]
    [InlineData(91, 900)]
    [InlineData(96, 900)]
    [InlineData(97, 1000)]
    [InlineData(100, 1000)]
    public void Spin_prize_follows_the_table(int draw, int prize)
    {
        Play.Launch();
        // Every integer draw the game makes now returns this draw, whatever range it asks for.
        UnityEngine.Random.generator = new FixedRandom(draw);
        Play.Tap("Spin PlaySpin");
        Assert.Contains("CongrAlert: You won " + prize + " clicks!", Play.Screen);
        Assert.Equal(1000000 - prize, Saves_J.clicksNeed);
    }

    /// <summary>
    /// In the rows with game state 1, the stage number steps at exactly 900000, 500000 and 200000
    /// clicks left, and each boundary value counts in the later stage. The first rows show that the
    /// game state changes the sprite's first number.
    /// </summary>
    [Theory]
    [InlineData(999001, 1, 5, "3_1")]
    [InlineData(999000, 2, 4, "2_4")]
    [InlineData(990001, 3, 3, "1_3")]
    [InlineData(990000, 4, 1, "4_2")]
    [InlineData(900001, 1, 1, "3_2")]
    [InlineData(900000, 1, 1, "3_3")]
    [InlineData(500001, 1, 1, "3_3")]
    [InlineData(500000, 1, 1, "3_4")]
    [InlineData(200001, 1, 1, "3_4")]
    [InlineData(200000, 1, 1, "3_5")]
    public void Cube_sprite_follows_the_stage_of_the_remaining_clicks(int clicks, int gameState, int storedStage, string sprite)
    {
        Play.Launch();
        Saves_J.clicksNeed = clicks;
        Saves_J.GameState = gameState;
        Saves_J.crState = storedStage;
        Play.Launch(keepSaves: true);
        Assert.Equal("img_diamong_all_" + sprite, Play.Object("Player").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void Video_rotation_falls_through_networks_that_are_not_ready()
    {
        Play.Launch(firstSecond: false);
        // No network has an ad loaded yet, so the whole rotation fails.
        Assert.False(AdManager_H.Instance.ShowAllVideo());
        Play.Run(1);
        for (int i = 0; i < 4; i++)
        {
            Assert.True(AdManager_H.Instance.ShowAllVideo());
        }
        // Two frames on, AdMob and AppLovin wait for their next video; AdColony has its next one.
        Play.Run(2f / 30);
        Assert.True(AdManager_H.Instance.ShowAllVideo());
        Play.Run(1);
        Assert.True(AdManager_H.Instance.ShowAllVideo());
        // Only six shows succeed. The last two come from AdColony and then Fyber, the networks
        // that still have a video.
        string[] shown = Play.Lines("video on screen");
        Assert.Equal(6, shown.Length);
        Assert.StartsWith("AdColony", shown[4]);
        Assert.StartsWith("Fyber", shown[5]);
    }

    [Fact]
    public void Rate_prompt_counts_launches_and_days_and_a_low_rating_restarts_a_longer_wait()
    {
        Play.Launch();
        Play.RateTimeAgo(2);
        Play.Launch(keepSaves: true);
        Assert.DoesNotContain("RateUsAlert", Play.Screen);
        // At 1.9 days the launch after this one still gets no prompt, but at 2 days the next one
        // does, so both the days and the launches are counted.
        Play.RateTimeAgo(1.9);
        Play.Launch(keepSaves: true);
        Assert.DoesNotContain("RateUsAlert", Play.Screen);
        Play.RateTimeAgo(2);
        Play.Launch(keepSaves: true);
        Assert.Contains("RateUsAlert", Play.Screen);

        Play.Tap("Rate RateStar 3");
        // A three-star rating gets an apology and opens no store link.
        Play.Tap("Rate RateUs");
        Assert.Contains("SorryAlert", Play.Screen);
        Assert.DoesNotContain("Open URL", Play.Output);
        Play.RateTimeAgo(7);
        // After the low rating, only the seventh launch shows the prompt once 7 days have passed.
        for (int launch = 1; launch <= 7; launch++)
        {
            Play.Launch(keepSaves: true);
            Assert.Equal(launch == 7, Play.Screen.Contains("RateUsAlert"));
        }
        // At 6.9 days the prompt stays hidden even though the launch count is already past seven.
        Play.RateTimeAgo(6.9);
        Play.Launch(keepSaves: true);
        Assert.DoesNotContain("RateUsAlert", Play.Screen);
    }

    [Theory]
    [InlineData(0.9, true)]
    [InlineData(1.1, false)]
    [InlineData(23.9, false)]
    [InlineData(24.1, true)]
    public void Offers_reminder_is_not_set_again_between_1_and_24_hours(double hoursAgo, bool scheduled)
    {
        Play.Launch();
        Saves_J.lastNotification = DateTime.Now.AddHours(-hoursAgo);
        // Losing focus is when the game decides whether to schedule the offers reminder.
        Engine.Focus(false);
        Assert.Equal(scheduled, AndroidNotifications.scheduled.ContainsKey(112311));
    }

    [Fact]
    public void Saved_values_read_back_exactly_and_are_not_stored_plain()
    {
        Play.Launch();
        DateTime boost = DateTime.Now.AddMinutes(-3);
        Saves_J.lastBoost = boost;
        Saves_J.clicksNeed = 123456;
        Assert.Equal(boost, Saves_J.lastBoost);
        Assert.Equal(123456, Saves_J.clicksNeed);
        // A fresh save reads game state 1.
        Assert.Equal(1, Saves_J.GameState);
        // Save writes the values to the file, so the text below is what is stored.
        PlayerPrefs.Save();
        string saved = File.ReadAllText(PlayerPrefs.path);
        Assert.DoesNotContain("123456", saved);
        Assert.DoesNotContain(boost.ToBinary().ToString(), saved);
    }
}
