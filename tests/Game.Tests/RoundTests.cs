/*
 * Checks the start of a round and what happens in play, namely AI behaviour, props and traps,
 * along with config parsing under another culture. Each test taps Fight, makes the local plane
 * Tough, and then reads the dump or entity components. Most tests take counts, positions and
 * values from the loaded config, so they keep following the config data. The helpers Pick and
 * Place move the local plane or an AI plane frame by frame and return what changed.
 */
using System.Linq;
using plane.config;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // One test per job of the start (issue 3), each through the host's scene and commands.
    public class RoundTests
    {
        [Fact]
        public void G1_Fight_starts_a_round_with_planes_traps_props_and_music()
        {
            using var play = new Play();
            Assert.Contains("music: gamestart", play.Show());
            play.Do("tap Fight");
            Play.Tough();
            // Four seconds let the round fill with planes, props and traps before the dump is
            // read.
            play.Do("wait 4");
            var show = play.Show();
            Assert.Contains("GamingCanvas:", show);
            Assert.DoesNotContain("MainCanvas:", show);
            Assert.Contains("Plane.io", Play.Line(show, 1));
            // The expected plane count is the sum of num over every AI group, plus the local
            // plane.
            int ais = LoadedConfigData.configData.aiConfig.Sum(g => int.Parse(g.num));
            Assert.Equal(ais + 1, show.Split('\n').Count(l => l.StartsWith("  plane ")));
            Assert.Contains("props: 5 health, 90 exp; traps: 2 air flows, 2 black clouds, 3 clouds", show);
            Assert.Contains("music: gameplay", show);
            // The hidden main menu takes no touches during the round.
            Assert.NotEqual("", play.Host.Run("tap ChoosePlane"));
        }

        [Fact]
        public void Config_decimals_read_the_same_on_a_device_that_writes_a_decimal_comma()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // CurrentCulture is changed for the thread, so the Play is created inside the switch
            // and the whole game runs under de-DE. The finally block puts the culture back for
            // later tests, which run one at a time.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using var play = new Play();
                play.Do("tap ChoosePlane", "tap Jet3");
                // These are the same values that G16 and the first round show, so parsing did not
                // change with the culture.
                Assert.Contains("SpeedBar=90%", play.Show());
                play.Do("tap Back", "tap Fight", "wait 0.5");
                Assert.Equal(0.05f, Play.Me.crit.value, 4);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void G9_AI_planes_level_up_spend_points_fly_fire_and_respawn()
        {
            using var play = new Play();
            play.Do("tap Fight", "frames 2");
            Play.Tough();
            // Start positions are keyed by ID, so movement can be checked for each plane after the
            // wait.
            var start = Play.Ais.ToDictionary(e => e.iD.value, e => e.position.value);
            play.Do("wait 4.5");
            foreach (var group in LoadedConfigData.configData.aiConfig.Select((g, i) => (g, i)))
            {
                // The first plane of AI group i has ID (i + 1) × 100, and it must reach at least
                // the level configured for its group.
                Assert.True(Play.Plane((group.i + 1) * 100).level.value >= int.Parse(group.g.level));
            }
            Assert.All(Play.Ais, ai => Assert.Equal(0, ai.upGradePoints.value));
            Assert.All(Play.Ais, ai => Assert.NotEqual(EnumType.AIState.none, ai.aIState.value));
            // All AI planes except at most one must have moved more than 1 unit.
            Assert.True(Play.Ais.Count(ai => Vector3.Distance(start[ai.iD.value], ai.position.value) > 1) >= Play.Ais.Length - 1);
            // Bullet owners are plane IDs, so an owner of 100 or more is an AI plane.
            Assert.Contains(Contexts.sharedInstance.game.GetEntities(), e => e.isBullet && e.hasBulletPlane && e.bulletPlane.value >= 100);

            var victim = Play.Plane(100);
            var at = victim.position.value;
            victim.ReplaceCurrentHealth(0);
            victim.isNoHealth = true;
            // Two frames after it goes down, the AI plane is back at full health and more than 1
            // unit from where it died.
            play.Frames(2);
            Assert.False(victim.isNoHealth);
            Assert.Equal(victim.totalHealth.value, victim.currentHealth.value);
            Assert.True(Vector3.Distance(at, victim.position.value) > 1);

            // Chasing the local plane (the state held), an AI plane turns to it and uses a skill.
            var chaser = Play.Plane(101);
            // A high change-state tick keeps the forced follow state, with target 1, the local
            // plane, in place for the check.
            chaser.ReplaceAIChangeStateCurrentTick(1000);
            chaser.ReplaceAIState(EnumType.AIState.follow);
            chaser.ReplaceAITarget(1);
            play.Frames(1);
            var aim = Contexts.sharedInstance.game.GetEntities().Single(e => e.isInput && e.iD.value == 101).rotation.value * Vector3.forward;
            // A dot product above 0.99 means the aim is within about 8 degrees of the direction to
            // the local plane.
            Assert.True(Vector3.Dot(aim, (Play.Me.position.value - chaser.position.value).normalized) > 0.99f);
            Assert.True(Contexts.sharedInstance.game.GetEntities().Single(e => e.isSkill && e.iD.value == 101).skillCoolDown.value > 0);

            // Finding nothing but itself, a plane drops its old state and target.
            var lone = Play.Plane(102);
            // A 0.1 search range, far from the others, finds no plane, and a change tick of 1 lets
            // the state change on the next frame.
            lone.aISearchRange.value = 0.1f;
            lone.ReplacePosition(new Vector3(20, 0, -20));
            lone.ReplaceAIChangeStateCurrentTick(1);
            lone.ReplaceAIState(EnumType.AIState.follow);
            lone.ReplaceAITarget(1);
            play.Frames(1);
            Assert.Equal(EnumType.AIState.none, lone.aIState.value);
            Assert.Equal(0, lone.aITarget.value);
        }

        [Fact]
        public void G10_props_heal_and_give_experience_then_move_elsewhere()
        {
            using var play = new Play();
            play.Do("tap Fight");
            Play.Tough();
            play.Do("wait 4");
            Play.Calm();
            play.Do("wait 1");
            // At 100 health there is room for the heal to show.
            Play.Me.ReplaceCurrentHealth(100);
            var heal = float.Parse(LoadedConfigData.configData.healthconfig[0].health);
            var gain = float.Parse(LoadedConfigData.configData.expconfig[0].exp);
            // The gain may include one regeneration tick that lands in the same frame, so it may
            // be up to healthRecover above the configured heal.
            Assert.InRange(Pick<healthprop>(play, () => Play.Me.currentHealth.value), heal, heal + Play.Me.healthRecover.value);
            // Play.Exp adds up experience across level-ups, so a pickup that raises the level
            // still measures correctly.
            Assert.Equal(gain, Pick<expprop>(play, Play.Exp), 2);
            // The counts are unchanged after the pickups, because a taken prop moves instead of
            // vanishing.
            Assert.Contains("props: 5 health, 90 exp", play.Show());
        }

        // Flies to the nearest prop of a kind until it moves away; what the stat gained when the
        // local plane took it (another plane may take it first: then the next one).
        static float Pick<T>(Play play, System.Func<float> stat) where T : Component
        {
            // After 5 tries with no local pickup it returns 0, which fails the caller's range or
            // equality check.
            for (int tries = 0; tries < 5; tries++)
            {
                var me = Play.Me.position.value;
                var prop = Object.FindObjectsOfType<T>().OrderBy(p => Vector3.Distance(p.transform.position, me)).First().transform;
                var spot = prop.position;
                float before = 0;
                // before is read on every frame until the prop moves, so it holds the stat from
                // the frame just before the pickup.
                Assert.True(play.FlyTo(() => spot, () =>
                {
                    if (prop.position != spot)
                    {
                        return true;
                    }
                    before = stat();
                    return false;
                }));
                // Within 1.5 units of the old spot the local plane took the prop. Otherwise
                // another plane did, and the nearest prop is tried again.
                if (Vector3.Distance(Play.Me.position.value, spot) < 1.5f)
                {
                    return stat() - before;
                }
            }
            return 0;
        }

        [Fact]
        public void G11_air_flow_pushes_black_cloud_hurts_cloud_hides_from_lock()
        {
            using var play = new Play();
            play.Do("tap Fight");
            Play.Tough();
            play.Do("wait 1");
            Play.Calm();
            var flows = LoadedConfigData.configData.trapAirFlow;
            // The local plane flies to within 0.3 units of the first air flow's x and z.
            Assert.True(play.FlyTo(new Vector3(float.Parse(flows[0].x), 0, float.Parse(flows[0].z))));
            play.Frames(1);
            Assert.Contains(" airflow", Play.Line(play.Show(), 1));
            var drift = Play.Me.position.value;
            play.Frames(10);
            // Ten frames inside the flow must carry the plane more than 0.5 units.
            Assert.True(Vector3.Distance(drift, Play.Me.position.value) > 0.5f);

            var storm = LoadedConfigData.configData.trapBlackCloud[0];
            Assert.True(play.FlyTo(new Vector3(float.Parse(storm.x), 0, float.Parse(storm.z))));
            var health = Play.Me.currentHealth.value;
            play.Do("wait 2.5");
            // Over 2.5 s the damage must be at least two ticks of percent of the 100,000 total set
            // by Tough, less 100 of slack.
            Assert.True(health - Play.Me.currentHealth.value >= 2 * float.Parse(storm.percent) * 100000 - 100);

            var cloud = LoadedConfigData.configData.trapCloud[0];
            var middle = new Vector3(float.Parse(cloud.x), 0, float.Parse(cloud.z));
            Assert.True(play.FlyTo(middle));
            play.Frames(1);
            Assert.Contains(" cloud", Play.Line(play.Show(), 1));
            var ai = Play.Plane(100);
            // An AI plane 1.5 units beside the local plane is inside the cloud too, so its own
            // line ends in cloud.
            Assert.EndsWith(" cloud", Play.Line(Place(play, ai, Play.Me.position.value + new Vector3(1.5f, 0, 0)), 100));
            // At 6 units behind, a lock appears at the end of some line in the dump.
            Assert.Contains(" locked\n", Place(play, ai, Play.Me.position.value + new Vector3(0, 0, -6)));
        }

        // The screen once another plane sits at spot for a few frames.
        static string Place(Play play, GameEntity plane, Vector3 spot)
        {
            // The spot is set again on each of 4 frames, because the game moves the plane between
            // frames.
            for (int i = 0; i < 4; i++)
            {
                plane.ReplacePosition(spot);
                play.Frames(1);
            }
            return play.Show();
        }
    }
}
