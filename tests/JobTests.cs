/*
 * Plays the game's jobs end to end through Play and MainScene. Each test launches a new game, or
 * relaunches with keepSaves so that saved progress carries over, then taps commands and runs
 * seconds of frames. It then checks the printed screen, the output lines, the values in Saves_J
 * and the state of the stub SDKs. The stubs answer through Engine.Post on later frames, so a test
 * taps or runs frames before it checks an answer. A new game needs 1000000 clicks, and taps and
 * rewards are checked as drops from that count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Area730.Notifications;
using StartApp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, played as the host plays it.
/// </summary>
public class JobTests
{
    [Fact]
    public void Start_builds_the_ads_and_a_first_launch_shows_the_tutorial_and_schedules_the_daily_reminder()
    {
        Play.Launch();
        Assert.Contains("Tutorial1: Welcome!", Play.Screen);
        Assert.Equal("AdMob: banner hidden", Play.Lines("banner").Last());
        // The daily reminder repeats every 24 hours, 86400000 ms; on a first launch the banner
        // stays hidden behind the tutorial.
        Assert.Equal(24 * 3600000L, AndroidNotifications.scheduled[64356].interval);

        // With firstStart cleared and the saves kept, the relaunch shows the banner.
        Saves_J.firstStart = false;
        Play.Launch(keepSaves: true);
        Assert.Equal("AdMob: banner shown at the Bottom", Play.Lines("banner").Last());
    }

    [Fact]
    public void Tutorial_lifts_each_element_in_turn_and_is_not_shown_again()
    {
        Play.Launch();
        Transform panel = Play.Object("PanelOffers").transform;
        Transform boost = Play.Object("BoostButton").transform;
        // The panel's own place, so the test can check that the fourth step puts it back.
        int panelIndex = panel.GetSiblingIndex();
        Play.Tap("Tutorial ShowSecondTutorial");
        Assert.Contains("Tutorial2:", Play.Screen);
        Play.Tap("Tutorial ShowThirdTut");
        // Lifted over everything, above the toast that was the canvas's last child.
        Assert.Equal(Play.Object("ToastText").transform.GetSiblingIndex() + 1, panel.GetSiblingIndex());
        Assert.True(Play.Object("Player").activeSelf);
        // The fourth step returns the panel to its place and lifts the boost button above the
        // toast instead.
        Play.Tap("Tutorial ShowFourthTut");
        Assert.Equal(panelIndex, panel.GetSiblingIndex());
        Assert.Equal(Play.Object("ToastText").transform.GetSiblingIndex() + 1, boost.GetSiblingIndex());
        Play.Tap("Tutorial ShowFifthTut");
        Assert.Equal(Play.Object("ToastText").transform.GetSiblingIndex() + 1, Play.Object("SpinOffers").transform.GetSiblingIndex());
        // StartGame ends the tutorial, hides its background and shows the banner, and a relaunch
        // with the same saves does not show the tutorial again.
        Play.Tap("Tutorial StartGame");
        Assert.DoesNotContain("Tutorial", Play.Screen);
        Assert.False(Play.Object("TutorialBackground").activeSelf);
        Assert.Equal("AdMob: banner shown at the Bottom", Play.Lines("banner").Last());

        Play.Launch(keepSaves: true);
        Assert.DoesNotContain("Tutorial", Play.Screen);
    }

    [Fact]
    public void Tapping_the_cube_counts_down_by_the_click_power_and_the_counter_and_cube_follow()
    {
        Play.Launch();
        SpriteRenderer cube = Play.Object("Player").GetComponent<SpriteRenderer>();
        Assert.Equal("img_diamong_all_3_1", cube.sprite.name);
        Play.Tap("UiManager ClickCube");
        // One tap takes one click: 1000000 - 1 = 999999.
        Assert.Equal(999999, Saves_J.clicksNeed);
        // The counter shows seven digits, so 999999 reads 0999999: the first face shows 0 and the
        // seventh shows 9.
        Assert.Contains("Counter1Face3: 0", Play.Screen);
        Assert.Contains("Counter7Face3: 9", Play.Screen);
        // With the boost on, a tap takes two: 999999 - 2 = 999997.
        Play.Tap("Boosters StartBoostBooster");
        Play.Tap("UiManager ClickCube");
        Assert.Equal(999997, Saves_J.clicksNeed);
        // At 400001 a tap leaves 400000, and the cube moves on to a later sprite.
        Saves_J.clicksNeed = 400001;
        Play.Tap("UiManager ClickCube");
        Assert.Equal("img_diamong_all_3_4", cube.sprite.name);
    }

    [Fact]
    public void Daily_bonus_pays_its_clicks_on_claim_and_reschedules_the_reminder()
    {
        Play.Launch();
        // With firstStart cleared and the saves kept, the relaunch offers the daily bonus.
        Saves_J.firstStart = false;
        Play.Launch(keepSaves: true);
        Assert.Contains("DaylikAlert: We give you 500 bonus clicks", Play.Screen);
        Assert.Empty(AndroidNotifications.scheduled);
        // Claiming pays 500 (999500), moves on to day 2 and schedules reminder 64356 again.
        Play.Tap("Daylik GetDaylikReward");
        Assert.Equal(999500, Saves_J.clicksNeed);
        Assert.DoesNotContain("DaylikAlert", Play.Screen);
        Assert.Equal(2, Saves_J.dailyDay);
        Assert.True(AndroidNotifications.scheduled.ContainsKey(64356));
    }

    [Fact]
    public void Spin_wheel_stops_on_the_prize_three_times_then_counts_down_three_hours()
    {
        Play.Launch();
        // Random.Range draws from this generator, so the wheel stops in the same place on every
        // run.
        UnityEngine.Random.generator = new FixedRandom(0);
        AudioSource sound = Play.Object("Sound").GetComponent<AudioSource>();
        // Command starts the spin with no frame run, so the sound is still playing; one second of
        // frames stops the wheel, silences it and pays 500.
        MainScene.Command("Spin PlaySpin");
        Assert.True(sound.isPlaying);
        Play.Run(1);
        Assert.False(sound.isPlaying);
        Assert.Equal(0, Play.Object("Roulette").GetComponent<Animator>().speed);
        Assert.Contains("CongrAlert: You won 500 clicks!", Play.Screen);
        Assert.Equal(999500, Saves_J.clicksNeed);

        // Two more spins take another 1000 (998500) and use up all three; the countdown then shows
        // 2:59 left of three hours, and its reminder 110011 is scheduled.
        Play.Tap("Spin PlaySpin");
        Play.Tap("Spin PlaySpin");
        Assert.Equal(998500, Saves_J.clicksNeed);
        Assert.Contains("SpinHour: 2", Play.Screen);
        Assert.Contains("SpinMinutes1: 5", Play.Screen);
        Assert.True(AndroidNotifications.scheduled.ContainsKey(110011));
        // A fourth spin is refused with the time left and pays nothing.
        Assert.StartsWith("New spins will be available in 2:59:5", Play.Toast("Spin PlaySpin"));
        Assert.Equal(998500, Saves_J.clicksNeed);

        // Three hours after the last spin, one second of frames gives back all three spins and
        // hides the countdown.
        Saves_J.lastSpin = DateTime.Now.AddHours(-3);
        Play.Run(1);
        Assert.Equal(3, Saves_J.spinLifes);
        Assert.DoesNotContain("SpinHour", Play.Screen);
    }

    [Fact]
    public void Boost_doubles_taps_for_60_seconds_then_waits_10_minutes()
    {
        Play.Launch();
        Play.Tap("Boosters StartBoostBooster");
        Assert.Contains("BoostTimer: 59", Play.Screen);
        // A boosted tap takes 2: 999998.
        Play.Tap("UiManager ClickCube");
        Assert.Equal(999998, Saves_J.clicksNeed);
        // After 60 seconds the timer is gone and a tap takes 1 again (999997), while a new boost
        // is refused with a wait under 10 minutes.
        Play.Run(60);
        Assert.DoesNotContain("BoostTimer", Play.Screen);
        Play.Tap("UiManager ClickCube");
        Assert.Equal(999997, Saves_J.clicksNeed);
        Assert.StartsWith("Boost x2 will be available in 09:5", Play.Toast("Boosters StartBoostBooster"));
    }

    [Fact]
    public void Crazy_offer_video_pays_500_clicks_then_waits_5_minutes()
    {
        Play.Launch();
        // The video pays 500, and a second try within 5 minutes is refused without paying.
        Play.Tap("AdManager ShowVideo 1");
        Assert.Contains("CongrAlert: Congratulations! You earned 500 clicks", Play.Screen);
        Assert.Equal(999500, Saves_J.clicksNeed);
        Assert.StartsWith("Crazy offer will be available in 04:5", Play.Toast("AdManager ShowVideo 1"));
        Assert.Equal(999500, Saves_J.clicksNeed);

        // The player closes a video before it pays: no answer to that show comes. A later video
        // pays only its own reward.
        Action closeUnpaid = () => ((List<Action>)typeof(Engine).GetField("posted", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // closeUnpaid empties Engine's private posted list through reflection, which drops
        // whatever answers the stubs had queued.
        Play.Launch();
        MainScene.Command("AdManager ShowVideo 1");
        closeUnpaid();
        // After the dropped video, the double reward pays only its 200 (999800) and shows no
        // congratulation.
        Play.Tap("AdManager DoubleReward 200");
        Assert.Equal(999800, Saves_J.clicksNeed);
        Assert.DoesNotContain("CongrAlert", Play.Screen);
        MainScene.Command("AdManager ShowVideoGift");
        closeUnpaid();
        // The gift video also closed unpaid, so this video pays its 500 and not the gift's 100:
        // 999800 - 500 = 999300.
        Play.Tap("AdManager ShowVideo 1");
        Assert.Equal(999300, Saves_J.clicksNeed);
    }

    [Fact]
    public void Video_gift_pays_100_clicks_with_a_toast_then_waits_10_minutes()
    {
        Play.Launch();
        // The gift pays 100 (999900) with a toast that is gone two seconds later; a second try
        // within 10 minutes is refused.
        Play.Tap("AdManager ShowVideoGift");
        Assert.Contains("ToastText: You earned 100 clicks", Play.Screen);
        Assert.Equal(999900, Saves_J.clicksNeed);
        Play.Run(2);
        Assert.DoesNotContain("ToastText", Play.Screen);
        Assert.StartsWith("Next in 09:5", Play.Toast("AdManager ShowVideoGift"));
        Assert.Equal(999900, Saves_J.clicksNeed);
    }

    [Fact]
    public void Double_reward_retries_until_a_video_shows_and_pays_its_clicks()
    {
        // No frame has run, so no network has a video yet.
        Play.Launch(firstSecond: false);
        // With no video ready yet, the double reward is left waiting.
        MainScene.Command("AdManager DoubleReward 200");
        Assert.True(AdManager_H.Instance.waitDoubleReward);
        // The gift finds no video and gives the toast, while the waiting double reward stops
        // waiting and pays 200: 1000000 - 200 = 999800.
        Play.Tap("AdManager ShowVideoGift");
        Assert.Contains("ToastText: Please wait for server connection!", Play.Screen);
        Assert.False(AdManager_H.Instance.waitDoubleReward);
        Assert.Equal(999800, Saves_J.clicksNeed);
    }

    [Fact]
    public void Videos_rotate_over_the_four_networks_and_each_pays()
    {
        Play.Launch();
        for (int i = 0; i < 4; i++)
        {
            // Clearing lastGift skips the 10 minute wait, so each of the four taps shows a video.
            Saves_J.lastGift = DateTime.MinValue;
            Play.Tap("AdManager ShowVideoGift");
        }
        // The networks take turns, AdMob first and Fyber last.
        Assert.Equal(new[] { "AdMob: rewarded video on screen", "AppLovin: rewarded video on screen", "AdColony: video on screen", "Fyber: rewarded video on screen" },
            Play.Lines("video on screen"));
        // Four gifts of 100: 1000000 - 400 = 999600.
        Assert.Equal(999600, Saves_J.clicksNeed);
    }

    [Fact]
    public void Offer_walls_and_the_own_offer_pay_what_was_earned_once()
    {
        Play.Launch();
        // The stub answers earned credits once and zero after that, so the second wall shows no
        // congratulation and the total falls by only 300.
        Play.Tap("earn ironsource 300");
        Play.Tap("AdManager ShowIronOffer");
        Assert.Contains("CongrAlert: Congratulations! You earned 300 clicks", Play.Screen);
        Play.Tap("UiManager HideCongr");
        Play.Tap("AdManager ShowIronOffer");
        Assert.DoesNotContain("CongrAlert", Play.Screen);
        Assert.Equal(999700, Saves_J.clicksNeed);

        // Fyber works the same way with 200 coins: the wall shows twice, but the coins are paid
        // once, 999700 - 200 = 999500.
        Play.Tap("earn fyber 200");
        Play.Tap("AdManager ShowFyberOffer");
        Assert.Contains("CongrAlert: Congratulations! You earned 200 clicks", Play.Screen);
        Play.Tap("UiManager HideCongr");
        Play.Tap("AdManager ShowFyberOffer");
        Assert.DoesNotContain("CongrAlert", Play.Screen);
        Assert.Equal(2, Play.Lines("Fyber: offer wall on screen").Length);
        Assert.Equal(999500, Saves_J.clicksNeed);

        // The own offer opens its URL on each tap but pays its 1000 only once: 999500 - 1000 =
        // 998500.
        Play.Tap("AdManager ShowMyOffer");
        Assert.Contains("CongrAlert: Congratulations! You earned 1000 clicks", Play.Screen);
        Play.Tap("UiManager HideCongr");
        Play.Tap("AdManager ShowMyOffer");
        Assert.Equal(2, Play.Lines("Open URL: YOUR_MY_OFFER_URL").Length);
        Assert.Equal(998500, Saves_J.clicksNeed);
    }

    [Fact]
    public void Banner_shows_and_hides_the_interstitial_reloads_after_close_and_StartApp_is_set_up()
    {
        Play.Launch();
        Play.Tap("AdManager ShowBanner");
        Assert.Equal("AdMob: banner shown at the Bottom", Play.Lines("banner").Last());
        Play.Tap("AdManager HideBanner");
        Assert.Equal("AdMob: banner hidden", Play.Lines("banner").Last());
        // The stub interstitial is no longer loaded once it is shown, so a second show proves it
        // loaded again after the first one closed.
        Play.Tap("AdManager ShowInterstitial");
        Play.Tap("AdManager ShowInterstitial");
        Assert.Equal(2, Play.Lines("AdMob: interstitial on screen").Length);
        // StartApp was set up, with its return ads turned off.
        Assert.True(StartAppWrapper.initialized);
        Assert.False(StartAppWrapper.returnAds);
    }

    [Fact]
    public void Rate_prompt_comes_on_the_third_launch_and_4_stars_open_the_store_once()
    {
        Play.Launch();
        Play.RateTimeAgo(2);
        Play.Launch(keepSaves: true);
        Play.Launch(keepSaves: true);
        Assert.Contains("RateUsAlert: Do you like the game? Rate us!", Play.Screen);
        // Four stars light the first four: red is 1 for stars one to four and 0 for the fifth.
        Play.Tap("Rate RateStar 4");
        Image[] stars = Enumerable.Range(1, 5).Select(i => Play.Object("Star" + i).GetComponent<Image>()).ToArray();
        Assert.Equal(new[] { 1f, 1, 1, 1, 0 }, stars.Select(s => s.color.r));
        // Rating 4 closes the prompt and opens the store page for the bundle id, and a later
        // launch does not ask again.
        Play.Tap("Rate RateUs");
        Assert.DoesNotContain("RateUsAlert", Play.Screen);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=YOUR_BUNDLE_ID", Play.Output);
        Play.Launch(keepSaves: true);
        Assert.DoesNotContain("RateUsAlert", Play.Screen);
    }

    [Fact]
    public void Level_marker_stands_on_the_game_state_level_with_its_reward()
    {
        Play.Launch();
        // With GameState 3 saved, the relaunch puts the marker on Level3 with a $300 reward;
        // setting the target to level 3 shows $500.
        Saves_J.GameState = 3;
        Play.Launch(keepSaves: true);
        Assert.Contains("TargetReward: $300", Play.Screen);
        Assert.Equal(Play.Object("Level3").transform.localPosition, Play.Object("Target").transform.localPosition);
        Play.Tap("Level SetTarget 3");
        Assert.Contains("TargetReward: $500", Play.Screen);
    }

    [Fact]
    public void Reminders_are_scheduled_for_offers_on_losing_focus_and_daily()
    {
        Play.Launch();
        // Gaining focus schedules no offer reminder; losing it schedules 112311 once, one hour
        // (3600000 ms) later, beside the daily 64356 that repeats every 24 hours.
        Engine.Focus(true);
        Assert.False(AndroidNotifications.scheduled.ContainsKey(112311));
        Engine.Focus(false);
        Notification offers = AndroidNotifications.scheduled[112311];
        Assert.Equal(3600000, offers.delay);
        Assert.False(offers.repeating);
        Notification daily = AndroidNotifications.scheduled[64356];
        Assert.Equal(24 * 3600000L, daily.delay);
        Assert.True(daily.repeating);
    }

    [Fact]
    public void Progress_is_kept_between_launches()
    {
        Play.Launch();
        // A tap and a spin are saved, so the relaunch keeps the clicks and two of the three spins.
        Play.Tap("UiManager ClickCube");
        Play.Tap("Spin PlaySpin");
        int clicks = Saves_J.clicksNeed;
        Play.Launch(keepSaves: true);
        Assert.Equal(clicks, Saves_J.clicksNeed);
        Assert.Equal(2, Saves_J.spinLifes);
    }

    [Fact]
    public void Background_is_stretched_over_the_camera_view()
    {
        Play.Launch();
        // Size 5 on 1080x1920 shows 5.625x10 units; the background sprite is 2x4.
        Vector3 scale = Play.Object("Background").transform.localScale;
        // Each scale is the view divided by the sprite: 5.625 / 2 = 2.8125 and 10 / 4 = 2.5.
        Assert.Equal(2.8125f, scale.x, 4);
        Assert.Equal(2.5f, scale.y, 4);
    }

    [Fact]
    public void Rate_effect_floats_up_and_goes()
    {
        Play.Launch();
        // Two stars and then RateUs make the broken heart effect, read at its start height of 1
        // before any frame moves it; it rises past 1.5 within a tenth of a second and is gone a
        // second later.
        Play.Tap("Rate RateStar 2");
        MainScene.Command("Rate RateUs");
        Transform effect = Play.Object("HeartBroke(Clone)").transform;
        Assert.Equal(1f, effect.position.y);
        Play.Run(0.1f);
        Assert.True(effect.position.y > 1.5f);
        Play.Run(1);
        Assert.DoesNotContain(Engine.objects, o => o.name == "HeartBroke(Clone)");
    }

    [Fact]
    public void Log_is_switched_off_by_the_scene()
    {
        Play.Launch();
        // The scene turns the logger off, so Fyber's init line is never printed.
        Assert.False(Debug.unityLogger.logEnabled);
        Assert.DoesNotContain("Fyber init", Play.Output);
    }

    [Fact]
    public void Without_internet_every_guarded_action_is_refused_with_a_toast()
    {
        Play.Launch();
        // With the network cut, each guarded tap gives the same toast: no ad shows, no URL opens,
        // the boost timer does not start and no clicks are paid.
        Play.Tap("offline");
        foreach (string tap in new[] { "AdManager ShowVideo 1", "AdManager ShowVideoGift", "AdManager ShowIronOffer", "AdManager ShowFyberOffer", "AdManager ShowMyOffer", "Boosters StartBoostBooster" })
        {
            Assert.Equal("No internet connection!", Play.Toast(tap));
        }
        Assert.Empty(Play.Lines("on screen"));
        Assert.Empty(Play.Lines("Open URL"));
        Assert.DoesNotContain("BoostTimer", Play.Screen);
        Assert.Equal(1000000, Saves_J.clicksNeed);
    }
}
