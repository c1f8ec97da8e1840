/*
 * Drives whole rounds through a Play instance, which sends text commands such as tap, wait,
 * frames, hold and release to the game host and reads its text dump back with Show. Assertions are
 * mostly substring checks on that dump, and some read entity components straight from the shared
 * Contexts. Fight must be tapped before Play.Me is used, because Me takes the single plane entity
 * with ID 1 and Single throws while that entity is missing. Tough, Calm and Die are applied after
 * each round starts, since a restarted round brings the local plane back without the raised
 * health.
 */
using plane.config;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Combat results, the round's end and the menus (issue 3), through the host's scene and commands.
    public class EndTests
    {
        [Fact]
        public void G12_missiles_hurt_crit_and_kill_counting_shoot_downs_and_rank()
        {
            // Disposing the Play at the end of the test deletes its own PlayerPrefs file, so no
            // later test sees money, names or flags left by this one.
            using var play = new Play();
            play.Do("tap Fight", "wait 1");
            Play.Tough();
            // With every AI's attack power at zero, only the local plane's shots can lower the
            // target's health.
            Play.Calm();
            play.Do("wait 1");
            // A crit chance of 1 makes every hit critical, which is where the 1.5 factor in the
            // expected damage comes from.
            Play.Me.ReplaceCrit(1);
            var target = Play.Plane(100);
            // The expected damage of one critical hit is attackPower times param1 of
            // weaponCoefficient[1] times 1.5.
            var hit = Play.Me.attackPower.value * float.Parse(LoadedConfigData.configData.weaponCoefficient[1].param1) * 1.5f;
            var full = target.totalHealth.value;
            target.ReplaceCurrentHealth(full);
            play.Do("hold Fire");
            // The target is put 3 units ahead in z every frame, and its health is restored to full
            // until the first drop, so the loop stops on the first frame a hit lands and only that
            // hit is measured. It gives up after 90 frames.
            Assert.True(play.FlyTo(() => Play.Me.position.value + new Vector3(0, 0, 3), () =>
            {
                if (target.currentHealth.value < full)
                {
                    return true;
                }
                target.ReplaceCurrentHealth(full);
                target.ReplacePosition(Play.Me.position.value + new Vector3(0, 0, 3));
                return false;
            }, 90));
            // Compared to 2 decimal places, because the damage is a float product.
            Assert.Equal(full - hit, target.currentHealth.value, 2);

            // At 1 health the next hit kills, and the loop ends when the local kill count reaches
            // 1.
            target.ReplaceCurrentHealth(1);
            Assert.True(play.FlyTo(() => Play.Me.position.value + new Vector3(0, 0, 3), () =>
            {
                target.ReplacePosition(Play.Me.position.value + new Vector3(0, 0, 3));
                return Play.Me.killNum.value == 1;
            }, 90));
            play.Do("release Fire");
            var show = play.Show();
            Assert.Contains("  Shot down!", show);
            Assert.Contains("Name1=Plane.io Kills1=1", show);
            Assert.Contains(" kills 1 ", Play.Line(show, 1));
            // After it is shot down the target is back at its full total health, which is the same
            // respawn that G9 checks.
            Assert.Equal(target.totalHealth.value, target.currentHealth.value);
        }

        [Fact]
        public void G13_health_regenerates_each_second()
        {
            using var play = new Play();
            play.Do("tap Fight", "wait 1");
            Play.Calm();
            play.Do("wait 1");
            // At 100 health there is room below the total for regeneration to show.
            Play.Me.ReplaceCurrentHealth(100);
            int gains = 0;
            // Each frame counts as a gain only if health rose by exactly healthRecover, so 62
            // frames must hold exactly two regeneration ticks.
            for (int i = 0; i < 62; i++)
            {
                var before = Play.Me.currentHealth.value;
                play.Frames(1);
                // Mathf.Approximately absorbs the rounding error of subtracting two float healths.
                if (Mathf.Approximately(Play.Me.currentHealth.value - before, Play.Me.healthRecover.value))
                {
                    gains++;
                }
            }
            // A zero healthRecover would make every unchanged frame count, so this keeps the count
            // of 2 meaningful.
            Assert.True(Play.Me.healthRecover.value > 0);
            Assert.Equal(2, gains);
        }

        [Fact]
        public void G14_revive_with_an_ad_once_and_the_countdown_closes_the_offer()
        {
            using var play = new Play();
            play.Do("tap Fight");
            // Tough is applied right after Fight, so the plane cannot die before Die is called.
            Play.Tough();
            play.Do("wait 1");
            Play.Die();
            play.Do("wait 1");
            var show = play.Show();
            Assert.Contains("ReviveCanvas: Countdown=10", show);
            // The fire shown on a burning plane goes out when it goes down.
            Assert.False(Play.Me.gameObject.value.transform.Find("OnFire(Clone)").gameObject.activeSelf);
            // Watching the ad does not revive at once: after 0.9 s the plane is still down, and
            // the loop allows up to 10 more frames for the revive.
            play.Do("tap ReviveWatchAd", "wait 0.9");
            Assert.True(Play.Me.isNoHealth);
            for (int i = 0; i < 10 && Play.Me.isNoHealth; i++)
            {
                play.Frames(1);
            }
            show = play.Show();
            Assert.Contains("GamingCanvas:", show);
            // The revive restores the full total that Tough set.
            Assert.Contains("health 100000/100000", Play.Line(show, 1));
            Assert.Equal(1, AdMgr.RewardVideosShown);

            // A second death in the same round goes straight to the reward screen, because the
            // revive offer is used up.
            Play.Die();
            play.Do("wait 1");
            Assert.Contains("RewardCanvas:", play.Show());

            // The restart builds a new local plane, so Tough is applied again.
            play.Do("tap Get", "tap Restart", "wait 0.5");
            Play.Tough();
            play.Do("wait 0.5");
            Play.Die();
            // Five seconds after this death the countdown reads 6, and 6.5 more seconds run it
            // out, closing the offer without any tap.
            play.Do("wait 5");
            Assert.Contains("ReviveCanvas: Countdown=6", play.Show());
            play.Do("wait 6.5");
            show = play.Show();
            Assert.Contains("RewardCanvas:", show);
            Assert.DoesNotContain("ReviveCanvas:", show);
        }

        [Fact]
        public void G15_double_reward_account_restart_single_reward_and_home()
        {
            using var play = new Play();
            play.Do("tap Fight");
            Play.Tough();
            play.Do("wait 1");
            Play.Me.ReplaceKillNum(3);
            Play.Die();
            // Closing the revive offer leads to the reward screen, where Double takes the doubled
            // pay.
            play.Do("wait 1", "tap ReviveClose", "wait 1", "tap Double");
            var show = play.Show();
            // 3 kills are in the second tier: 12 money and 1 diamond a kill, doubled.
            Assert.Contains("AccountCanvas: Name=Plane.io Rank=1 Money=72 Diamond=6", show);
            // The stored totals match the doubled pay, because the account started empty.
            Assert.Contains("money 72, diamonds 6", show);

            play.Do("tap Restart", "wait 0.5");
            Play.Tough();
            play.Do("wait 0.5");
            show = play.Show();
            Assert.Contains("GamingCanvas:", show);
            // A new round starts with the kill count back at 0.
            Assert.Contains(" kills 0 ", Play.Line(show, 1));
            Play.Me.ReplaceKillNum(1);
            Play.Die();
            play.Do("wait 1", "tap ReviveClose", "wait 1", "tap Get");
            // A single kill in the first tier pays 10 money and 1 diamond, with no doubling.
            Assert.Contains("Money=10 Diamond=1", play.Show());

            play.Do("tap Home", "wait 1");
            show = play.Show();
            Assert.Contains("MainCanvas: [Fight]", show);
            // The totals add up across rounds: 72 + 10 = 82 money and 6 + 1 = 7 diamonds.
            Assert.Contains("InterfaceCanvas: Money=82 Diamonds=7", show);
            Assert.Contains("music: gamestart", show);
            play.Do("tap Fight", "wait 1");
            Assert.Contains("GamingCanvas:", play.Show());

            // 17 kills lie between the last two thresholds: the top tier's box and pay. With no
            // video loaded the double button is off, and it is back once one has loaded.
            AdMgr.RewardVideoLoaded = false;
            Play.Me.ReplaceKillNum(17);
            Play.Die();
            play.Do("wait 1");
            show = play.Show();
            Assert.Contains("RewardCanvas: BoxIcon=box0", show);
            // Host.Run returns a message for a refused command, and Do would fail the test on
            // that, so the refusal is checked directly here.
            Assert.NotEqual("", play.Host.Run("tap Double"));
            play.Do("tap Get");
            // 17 kills pay 340 money and 51 diamonds, which is 20 and 3 a kill.
            Assert.Contains("Money=340 Diamond=51", play.Show());
            // The round after this one shows that Double takes effect again once a video is
            // loaded.
            AdMgr.RewardVideoLoaded = true;
            play.Do("tap Restart", "wait 0.5");
            Play.Tough();
            play.Do("wait 0.5");
            Play.Die();
            play.Do("wait 1", "tap ReviveClose", "wait 1", "tap Double");
            Assert.Contains("AccountCanvas:", play.Show());
        }

        [Fact]
        public void G20_menus_navigate_first_run_intro_plays_once_and_music_follows()
        {
            using var play = new Play();
            var show = play.Show();
            // A fresh PlayerPrefs file counts as a first run, so the main menu shows the FirstIn
            // button.
            Assert.Contains("[FirstIn \"Tap to play\"]", show);
            // Each menu screen must open with its own canvas and a Back button, hide the main menu
            // and play the click sound. Back must then restore the main menu and remove that
            // screen.
            foreach (var (button, canvas) in new[] { ("Shop", "ShopCanvas:"), ("ChoosePlane", "ChoosePlaneCanvas:"), ("ReformPlane", "ReformPlaneCanvas:") })
            {
                play.Do("tap " + button);
                show = play.Show();
                Assert.Contains(canvas, show);
                Assert.Contains("BackToMainCanvas: [Back]", show);
                Assert.DoesNotContain("MainCanvas: [Fight]", show);
                Assert.Contains("ButtonClick", show);
                play.Do("frames 20", "tap Back");
                show = play.Show();
                Assert.Contains("MainCanvas: [Fight]", show);
                Assert.DoesNotContain(canvas, show);
            }

            // FirstIn starts a round just as Fight does.
            play.Do("tap FirstIn");
            Play.Tough();
            play.Do("wait 1");
            Assert.Contains("music: gameplay", play.Show());
            Play.Die();
            play.Do("wait 1", "tap ReviveClose", "wait 1");
            // The music stops on the reward screen.
            Assert.Contains("music: off", play.Show());
            play.Do("tap Get", "tap Home", "wait 1");
            show = play.Show();
            Assert.Contains("music: gamestart", show);
            // The FirstIn button is still there straight after returning home, and it is gone
            // after 5 more seconds.
            Assert.Contains("[FirstIn", show);
            play.Do("wait 5");
            Assert.DoesNotContain("[FirstIn", play.Show());
            // The default of 1 makes the check fail if the key was never written, so the flag must
            // be stored as 0.
            Assert.Equal(0, PlayerPrefs.GetInt(PrefsString.FIRST_IN_GAME, 1));
        }
    }
}
