/*
 * Covers the menu screens, meaning the jet list, reform upgrades, shop packs and name editing, and
 * the refusals they give. Each test seeds money, diamonds or reform state through PlayerPrefs
 * before it opens a screen, then checks both the text dump and the stored prefs. Reform timers are
 * stored as tick strings under a key per jet, and StartedAgo backdates one to stand in for time
 * spent off the screen. Ads and store payments are steered through the static AdMgr and IAPCtrl
 * switches, whose counts carry over within a test.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The menu jobs (issue 5) and the refusals they check for, through the host's scene and commands.
    public class MenuTests
    {
        // A reform of the in-use jet that started this long ago, as if the player had left the screen.
        static void StartedAgo(int jet, double seconds)
        {
            // Stores the start as DateTime.Now ticks minus the given span, written as a decimal
            // string. For 11 s that is 110,000,000 ticks earlier.
            PlayerPrefs.SetString(PrefsString.REFORM_TIME + jet, (DateTime.Now.Ticks - TimeSpan.FromSeconds(seconds).Ticks).ToString());
        }

        [Fact]
        public void G16_a_jet_shows_its_stats_is_bought_with_diamonds_chosen_and_flown_next_round()
        {
            using var play = new Play();
            // 100 diamonds is enough for the 60-diamond jet, leaving 40.
            PlayerPrefs.SetInt(PrefsString.DIAMOND, 100);
            play.Do("tap ChoosePlane", "tap Jet3");
            var show = play.Show();
            // 360/500, 36/50 and 4.3/5, rounded to one decimal.
            Assert.Contains("HealthBar=70% AttackBar=70% SpeedBar=90% [BuyOrChoose \"Buy\"]", show);
            Assert.Contains("[Jet3 Price=60 Selected=yes]", show);
            Assert.Contains("preview: Jet_3_1", show);

            play.Do("tap BuyOrChoose");
            show = play.Show();
            Assert.Contains("[BuyOrChoose \"Choose\"]", show);
            Assert.Contains("[Jet3 Selected=yes]", show);
            Assert.Contains("money 0, diamonds 40", show);
            // A value of 1 under JET_3 records that the jet is owned.
            Assert.Equal(1, PlayerPrefs.GetInt("JET_3"));

            // The second tap on the same button now chooses the jet: Jet0 loses its marks and Jet3
            // shows as in use.
            play.Do("tap BuyOrChoose");
            show = play.Show();
            Assert.Contains("[Jet0] ", show);
            Assert.Contains("[Jet3 Price=InUSE Selected=yes]", show);
            play.Do("tap Back", "tap Fight", "wait 0.5");
            Assert.Contains(" Jet_3_1 Lv.1 health ", Play.Line(play.Show(), 1));
            Assert.Equal(360, Play.Me.totalHealth.value);
        }

        [Fact]
        public void G17_reform_pays_waits_or_speeds_up_and_the_next_round_flies_the_raised_levels()
        {
            using var play = new Play();
            // The skill row starts at level 1, so one upgrade later it reaches level 2.
            PlayerPrefs.SetInt(PrefsString.MONEY, 1000);
            PlayerPrefs.SetInt(PrefsString.REFORM_SKILL_LEVEL + 0, 1);
            play.Do("tap ReformPlane");
            var show = play.Show();
            Assert.Contains("Level=Lv.0 ProgressBar=0% NeedTime=00:00 [StartOrSpeed \"UpGrade \"]", show);
            Assert.Contains("MoneyIcon: NeedMoney=50", show);

            // Level 1 through a rewarded ad.
            play.Do("tap StartOrSpeed");
            show = play.Show();
            Assert.Contains("MoneyLeft=950", show);
            Assert.Contains("[StartOrSpeed \"SpeedUp\"]", show);
            // Speeding up shows a rewarded ad and completes the level within the 1.1 s wait.
            play.Do("tap StartOrSpeed", "wait 1.1");
            show = play.Show();
            Assert.Contains("Level=Lv.1 MoneyLeft=950", show);
            Assert.Contains("NeedMoney=80", show);
            Assert.Equal(1, AdMgr.RewardVideosShown);

            // Level 2 by the clock: it runs on while the screen is open, and time away counts.
            play.Do("tap StartOrSpeed", "wait 1.1");
            // Paying 80 more leaves 870. The level is still 1 while the 10 s timer runs, and the
            // dump reads 10 or 09 depending on where the second boundary falls.
            Assert.Contains("Level=Lv.1 MoneyLeft=870", play.Show());
            Assert.Matches("NeedTime=00:(10|09) \\[StartOrSpeed \"SpeedUp\"\\]", play.Show());
            play.Do("tap Back");
            // Backdating the start by 11 s, which is past the 10 s timer, lets reopening the
            // screen finish the level, after which the timer key is removed.
            StartedAgo(0, 11);
            play.Do("tap ReformPlane", "wait 1.1");
            show = play.Show();
            Assert.Contains("Level=Lv.2 ", show);
            Assert.Contains("Plane0Bar=20%", show);
            Assert.False(PlayerPrefs.HasKey(PrefsString.REFORM_TIME + 0));

            // Level 3 swaps the model; the weapon tab has its own level.
            play.Do("tap StartOrSpeed", "tap StartOrSpeed", "wait 1.1");
            show = play.Show();
            Assert.Contains("Level=Lv.3 ", show);
            Assert.Contains("preview: Jet_0_2", show);
            play.Do("tap WeaponReform", "tap StartOrSpeed", "tap StartOrSpeed", "wait 1.1");
            show = play.Show();
            Assert.Contains("Level=Lv.1 ", show);
            Assert.Contains("Weapon0Bar=10%", show);
            play.Do("tap SkillReform", "tap StartOrSpeed", "tap StartOrSpeed", "wait 1.1");
            Assert.Contains("Level=Lv.2 ", play.Show());
            // The five payments total 380, so 620 money is left.
            Assert.Equal(1000 - 50 - 80 - 120 - 60 - 70, PlayerPrefs.GetInt(PrefsString.MONEY));

            // Skill row 2 cools down in 11 s (row 1: 12 s).
            play.Do("tap Back", "tap Fight", "wait 0.5", "tap Skill", "frames 2");
            // Two frames after the skill is used, the cooldown bar reads 99% and the time reads
            // 10.
            Assert.Contains("SkillCoolBar=99% SkillCoolTime=10]", play.Show());
            // The Lv.1 here is the in-round level, which is separate from the reform levels. The
            // raised reform levels show in the model and in the stats below.
            Assert.Contains(" Jet_0_2 Lv.1 health ", Play.Line(play.Show(), 1));
            Assert.Equal(345, Play.Me.totalHealth.value, 3);
            Assert.Equal(0.055f, Play.Me.crit.value, 4);
            Assert.Equal(8.24f, Play.Me.attackRange.value, 3);
        }

        [Fact]
        public void G18_shop_tabs_switch_and_paid_packs_add_gold_and_diamonds()
        {
            using var play = new Play();
            play.Do("tap Shop");
            var show = play.Show();
            // The shop opens on the diamonds tab, with only diamond packs shown.
            Assert.Contains("[DiamondsTab \"Diamonds\" on] [GoldTab \"Gold\" off]", show);
            Assert.Contains("DiamondsPacks: [Diamonds0", show);
            Assert.DoesNotContain("GoldPacks:", show);

            play.Do("tap GoldTab");
            show = play.Show();
            Assert.Contains("[DiamondsTab \"Diamonds\" off] [GoldTab \"Gold\" on]", show);
            Assert.Contains("GoldPacks: [Gold0", show);
            Assert.DoesNotContain("DiamondsPacks:", show);
            // PayNext makes the next store purchase go through, and LastProductId records which
            // product was asked for.
            ZALNERIO.IAPCtrl.PayNext = true;
            play.Do("tap Gold2");
            Assert.Equal("plane.commodity4", ZALNERIO.IAPCtrl.LastProductId);
            Assert.Contains("ShowGold=15500", play.Show());

            play.Do("tap DiamondsTab");
            ZALNERIO.IAPCtrl.PayNext = true;
            play.Do("tap Diamonds4");
            show = play.Show();
            Assert.Contains("ShowDiamonds=3000", show);
            // Both purchases land in the stored totals, not only on the shop's display.
            Assert.Contains("money 15500, diamonds 3000", show);

            play.Do("tap FuelTab");
            show = play.Show();
            // The fuel tab shows neither pack list.
            Assert.DoesNotContain("Packs:", show);
            Assert.Contains("[FuelTab \"Fuel\" on]", show);
        }

        [Fact]
        public void G19_the_edited_name_flies_on_the_local_plane_and_shows_on_the_account_screen()
        {
            using var play = new Play();
            // Typing the name stores it in PlayerPrefs right away, before any round starts.
            play.Do("type Name Maverick");
            Assert.Equal("Maverick", PlayerPrefs.GetString(PrefsString.NAME));
            play.Do("tap Fight");
            Play.Tough();
            play.Do("wait 1");
            var show = play.Show();
            // The name appears on the local plane's line, in the first ranking slot and later on
            // the account screen.
            Assert.Contains("  plane 1 Maverick ", show);
            Assert.Contains("Name1=Maverick ", show);
            Play.Die();
            play.Do("wait 1", "tap ReviveClose", "wait 1", "tap Get");
            Assert.Contains("AccountCanvas: Name=Maverick ", play.Show());
        }

        [Fact]
        public void Short_of_diamonds_or_money_the_not_enough_panel_opens_and_nothing_is_taken()
        {
            using var play = new Play();
            // Each balance is one short: 59 diamonds against the 60-diamond jet and 49 money
            // against the 50 reform cost.
            PlayerPrefs.SetInt(PrefsString.DIAMOND, 59);
            PlayerPrefs.SetInt(PrefsString.MONEY, 49);
            play.Do("tap ChoosePlane", "tap Jet3", "tap BuyOrChoose");
            var show = play.Show();
            Assert.Contains("NotEnoughDiamonds: Message=Not enough diamonds", show);
            Assert.Contains("[BuyOrChoose \"Buy\"]", show);
            Assert.Contains("money 49, diamonds 59", show);
            // The failed buy does not mark the jet owned, and the balances are unchanged.
            Assert.Equal(0, PlayerPrefs.GetInt("JET_3"));
            play.Do("tap CloseNotEnoughDiamonds");
            Assert.DoesNotContain("NotEnoughDiamonds:", play.Show());

            play.Do("tap Back", "tap ReformPlane", "tap StartOrSpeed", "wait 1.1");
            show = play.Show();
            Assert.Contains("NotEnoughMoney: Message=Not enough money", show);
            Assert.Contains("NeedTime=00:00 [StartOrSpeed \"UpGrade \"]", show);
            Assert.Contains("money 49, diamonds 59", show);
            // The refused reform writes no start time, so no timer runs in the background.
            Assert.False(PlayerPrefs.HasKey(PrefsString.REFORM_TIME + 0));
            play.Do("tap CloseNotEnoughMoney");
            Assert.DoesNotContain("NotEnoughMoney:", play.Show());
        }

        [Fact]
        public void Unpaid_packs_add_nothing_and_lock_their_buttons_for_3_seconds()
        {
            using var play = new Play();
            // No PayNext is set, so both purchases fail, and each failure locks its button.
            play.Do("tap Shop", "tap Diamonds1", "tap GoldTab", "tap Gold3");
            // A second tap on the locked button is refused with this message.
            Assert.Equal("control 'Gold3' is not interactable", play.Host.Run("tap Gold3"));
            play.Do("wait 2.8");
            var show = play.Show();
            // After 2.8 s the lock is still shown by the star after Gold3.
            Assert.Contains("[Gold2 \"Buy\"] [Gold3 \"Buy\"]* [Gold4", show);
            Assert.Contains("money 0, diamonds 0", show);
            Assert.DoesNotContain("ShowGold=", show);
            play.Do("tap DiamondsTab");
            Assert.Contains("[Diamonds0 \"Buy\"] [Diamonds1 \"Buy\"]* [Diamonds2", play.Show());
            play.Do("wait 0.2");
            show = play.Show();
            // After 0.2 s more, 3 s in all, Diamonds1 has lost its star, which means its lock has
            // ended.
            Assert.Contains("[Diamonds1 \"Buy\"] [Diamonds2", show);
            Assert.Contains("money 0, diamonds 0", show);
            // Do fails on any refusal, so both taps succeeding shows the locks have cleared.
            play.Do("tap GoldTab", "tap Gold3");
        }

        [Fact]
        public void A_speed_up_is_once_per_level_and_a_failed_ad_leaves_the_reform_running()
        {
            using var play = new Play();
            PlayerPrefs.SetInt(PrefsString.MONEY, 1000);
            // The first tap pays for the skill level and starts its timer.
            play.Do("tap ReformPlane", "tap SkillReform", "tap StartOrSpeed");
            // FailNext makes the next ad fail. The failed ad still counts as shown, and the reform
            // keeps running at level 0.
            AdMgr.FailNext = true;
            play.Do("tap StartOrSpeed", "wait 1.1");
            Assert.Contains("Level=Lv.0 ", play.Show());
            Assert.Equal(1, AdMgr.RewardVideosShown);

            // Of these two taps only one shows an ad, because the count goes from 1 to 2 and no
            // further.
            play.Do("tap StartOrSpeed", "tap StartOrSpeed");
            Assert.Equal(2, AdMgr.RewardVideosShown);
            play.Do("wait 1.1");
            var show = play.Show();
            Assert.Contains("Level=Lv.1 ", show);
            Assert.Contains("Skill0=+Speed Skill1=CD Skill2=LastTime", show);

            // The next level may be sped up again.
            play.Do("tap StartOrSpeed", "tap StartOrSpeed", "wait 1.1");
            Assert.Contains("Level=Lv.2 ", play.Show());
            Assert.Equal(3, AdMgr.RewardVideosShown);
        }

        [Fact]
        public void An_empty_name_stores_the_default_and_a_long_one_is_cut_to_8()
        {
            using var play = new Play();
            // The name the game shows on a fresh run is taken from the dump and must not be empty.
            var fresh = Regex.Match(play.Show(), "\\[Name \"([^\"]+)\"\\]").Groups[1].Value;
            Assert.NotEqual("", fresh);
            play.Do("type Name Skywalker1");
            // "Skywalker1" has 10 characters and is cut to its first 8.
            Assert.Equal("Skywalke", PlayerPrefs.GetString(PrefsString.NAME));
            play.Do("type Name");
            // An empty entry stores the same name that a fresh run showed.
            Assert.Equal(fresh, PlayerPrefs.GetString(PrefsString.NAME));
            play.Do("tap Fight", "wait 0.5");
            Assert.Contains("  plane 1 " + fresh + " ", play.Show());
        }
    }
}
