/*
 * Drives whole rounds of the game through Play, a scripted input harness, and checks the results
 * on the Entitas entities in Contexts.sharedInstance.game and in the text dump returned by Show.
 * Round produces every test's starting state from a seed, and Step measures how far the local
 * plane moves in one frame. Tests feed input words through Do and Key, let frames pass, and then
 * compare components or dump lines with values derived from the loaded config data. The config
 * stores numbers as strings, so expected values are parsed from it. Each frame is taken as one
 * thirtieth of a per-second value.
 */
using System.Linq;
using System.Text.RegularExpressions;
using plane.config;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The in-round controls and combat (issue 4): one test per job through the host's commands,
    // then the rules they rest on.
    public class CombatTests
    {
        /// <summary>
        /// The loaded configuration, whose fields are strings and are parsed where a number is
        /// compared.
        /// </summary>
        static ConfigData Config => LoadedConfigData.configData;

        static Vector3 Forward(GameEntity e)
        {
            // Rotating +z by the plane's rotation gives its heading; tests compare the x and z
            // parts with ±1 to check direction.
            return e.rotation.value * Vector3.forward;
        }

        // A round under way: the local plane outlasts the AI fire, which does no harm, and every
        // AI plane but those kept is far off (out of lock range).
        static Play Round(int seed = 1, params int[] keep)
        {
            var play = new Play(seed);
            // Tapping Fight and waiting a second puts the round under way before any setup below.
            play.Do("tap Fight", "wait 1");
            Play.Tough();
            Play.Calm();
            // Counts only the planes being moved; i++ runs once per plane inside the z test.
            int i = 0;
            foreach (var ai in Play.Ais.Where(a => !keep.Contains(a.iD.value)))
            {
                // Even i goes to x = -30 and odd to +30; the first four get z = -30 and the rest
                // +30. For example, the first three go to (-30, 0, -30), (30, 0, -30) and (-30, 0,
                // -30).
                ai.ReplacePosition(new Vector3(i % 2 == 0 ? -30 : 30, 0, i++ < 4 ? -30 : 30));
            }
            return play;
        }

        /// <summary>
        /// Returns how far the local plane moved over exactly one frame; 0 means it is standing
        /// still.
        /// </summary>
        static float Step(Play play)
        {
            var at = Play.Me.position.value;
            play.Frames(1);
            return Vector3.Distance(at, Play.Me.position.value);
        }

        [Fact]
        public void G2_move_joystick_and_WASD_steer_the_plane()
        {
            using var play = Round();
            var me = Play.Me;
            // A full push along +x turns the plane to face +x within a second, and one frame then
            // moves it speed/30.
            play.Do("push move 1 0", "wait 1");
            Assert.True(Forward(me).x > 0.99f);
            Assert.Equal(me.speed.value / 30, Step(play), 3);
            // Releasing the stick stops the plane on the next frame, with no coasting.
            play.Do("free move", "frames 1");
            Assert.Equal(0, Step(play));

            // W and D together give a diagonal heading, with both x and z about √0.5 ≈ 0.707.
            play.Do("press W", "press D", "wait 1");
            Assert.Equal(Mathf.Sqrt(0.5f), Forward(me).x, 2);
            Assert.Equal(Mathf.Sqrt(0.5f), Forward(me).z, 2);
            play.Do("up W", "up D", "press S", "wait 1");
            Assert.True(Forward(me).z < -0.99f);
            play.Do("up S", "frames 1");
            Assert.Equal(0, Step(play));
            // A turn key held alone and then released also leaves the plane still.
            foreach (var key in new[] { "A", "D" })
            {
                play.Do("press " + key, "wait 0.5", "up " + key, "frames 1");
                Assert.Equal(0, Step(play));
            }
        }

        [Fact]
        public void G3_fire_button_fire_joystick_and_Space_shoot()
        {
            using var play = Round();
            var shots = Play.Shots();
            // A one-second hold yields two shots under the attack cooldown, and the second flies
            // along the plane's +z heading.
            play.Do("hold Fire", "wait 1", "release Fire");
            Assert.Equal(2, shots.Count);
            Assert.True(Forward(shots[1]).z > 0.99f);

            // FireChange switches from the fire button to the fire joystick, and the dump lists
            // one control in place of the other.
            play.Do("wait 1", "tap FireChange");
            var show = play.Show();
            Assert.Contains("FireJoy: [fire]", show);
            Assert.DoesNotContain("FireClick:", show);
            shots.Clear();
            // A push along +x fires on the first frame, along +x.
            play.Do("push fire 1 0", "frames 1");
            Assert.True(Forward(shots.Single()).x > 0.99f);
            // A push of (0, 0) then release fires along the plane's heading, +z.
            play.Do("free fire", "wait 1", "push fire 0 0", "free fire", "frames 1");
            Assert.Equal(2, shots.Count);
            Assert.True(Forward(shots[1]).z > 0.99f);

            // A second FireChange returns to the button, and Space fires through it.
            play.Do("wait 1", "tap FireChange");
            Assert.Contains("FireClick: [Fire]", play.Show());
            play.Key("Space");
            Assert.Equal(3, shots.Count);

            // Another plane going down leaves the local plane's fire alone.
            play.Do("wait 1");
            Play.Plane(100).isNoHealth = true;
            play.Key("Space");
            Assert.Equal(4, shots.Count);
        }

        [Fact]
        public void G4_lock_fire_aims_at_the_nearest_plane_in_range_and_L_toggles_it()
        {
            // Planes 100 and 101 are kept near; the rest are sent to the corners.
            using var play = Round(1, 100, 101);
            var me = Play.Me.position.value;
            // Plane 100 is 5 units east and 101 is 7 units north, so 100 is the nearest and is the
            // one marked locked.
            play.Put(4, (Play.Plane(100), me + new Vector3(5, 0, 0)), (Play.Plane(101), me + new Vector3(0, 0, 7)));
            var show = play.Show();
            Assert.EndsWith(" locked", Play.Line(show, 100));
            Assert.DoesNotContain(" locked", Play.Line(show, 101));
            var shots = Play.Shots();
            play.Key("Space");
            // The locked shot heads toward plane 100 along +x rather than along the plane's
            // heading.
            Assert.True(Forward(shots.Single()).x > 0.98f);

            // The first press only agrees with the start state (the toggle begins out of phase).
            play.Key("L");
            play.Key("L");
            play.Do("wait 1");
            // With lock off, the dump shows no locked plane and the shot goes straight along +z.
            Assert.DoesNotContain(" locked", play.Show());
            play.Key("Space");
            Assert.True(Forward(shots[1]).z > 0.99f);
        }

        [Fact]
        public void G5_weapons_fire_escorts_fans_beams_columns_and_extra_bullets()
        {
            using var play = Round();
            var shots = Play.Shots();
            // Keypad2 selects the escort weapon; one escort entity belongs to plane 1, the local
            // plane, and the shot carries the smallPlane type.
            play.Key("Keypad2");
            play.Key("Space");
            Assert.Single(Contexts.sharedInstance.game.GetEntities(), e => e.isSmallPlane && e.bulletPlane.value == 1);
            Assert.Equal(EnumType.BulletType.smallPlane, shots.Single().bulletType.value);

            play.Do("wait 1");
            play.Key("Keypad3");
            play.Key("Space");
            // Yaws are rounded and sorted: 0 is straight ahead, 15 is to one side and 350 is -10
            // to the other.
            var fan = shots.Skip(1).Select(b => Mathf.Round(b.rotation.value.eulerAngles.y)).OrderBy(a => a).ToArray();
            Assert.Equal(new float[] { 0, 15, 350 }, fan);

            play.Do("wait 1");
            play.Key("Keypad5");
            play.Key("Space");
            // Skipping the escort's one shot and the fan's three leaves the column's two bullets,
            // whose start points are 1 unit apart along z.
            var column = shots.Skip(4).ToArray();
            Assert.Equal(2, column.Length);
            Assert.Equal(1, column[1].initPos.value.z - column[0].initPos.value.z, 3);

            play.Do("wait 1");
            play.Key("Keypad4");
            var ai = Play.Plane(100);
            play.Do("hold Fire", "frames 2");
            // Holding Fire on the beam weapon for two frames makes its laser the latest shot.
            var beam = shots.Last();
            Assert.Equal(EnumType.BulletType.laser, beam.bulletType.value);
            play.Do("push move 1 0", "frames 5");
            // After five frames of movement the beam is still at the plane's position, so it moves
            // with the plane.
            Assert.Equal(Play.Me.position.value, beam.position.value);
            var me = Play.Me.position.value;
            play.Put(1, (ai, me + Forward(Play.Me) * 3));
            // Health is read after the first frame of contact, so the next three frames alone are
            // measured.
            var health = ai.currentHealth.value;
            play.Put(3, (ai, me + Forward(Play.Me) * 3));
            // Three frames of contact take between 3 and 4.5 times attackPower/30, with a 0.01
            // margin either side.
            Assert.InRange(health - ai.currentHealth.value, 3 * Play.Me.attackPower.value / 30 - 0.01f, 4.5f * Play.Me.attackPower.value / 30 + 0.01f);
            play.Do("release Fire", "free move", "frames 1");
            // Releasing Fire removes the local laser entity.
            Assert.DoesNotContain(Contexts.sharedInstance.game.GetEntities(), e => e.isBullet && e.bulletType.value == EnumType.BulletType.laser && e.bulletPlane.value == 1);

            play.Key("Keypad1");
            play.Key("Alpha1");
            play.Key("Alpha2");
            int before = shots.Count;
            play.Key("Space");
            // The shots of type none are counted as the extras: one back bullet with range 6 and
            // two side bullets with range 8.
            var extra = shots.Skip(before).Where(b => b.bulletType.value == EnumType.BulletType.none).ToArray();
            Assert.Equal(3, extra.Length);
            Assert.Equal(6, extra.Single(b => b.isBackBullet).attackRange.value);
            Assert.Equal(2, extra.Count(b => b.isSideBullet && b.attackRange.value == 8));
        }

        [Fact]
        public void G6_the_bullet_upgrade_gives_the_weapon_a_perk()
        {
            // Seeds 1 to 19 are tried until a round offers the bullet upgrade; the first one found
            // is checked and the test returns.
            for (int seed = 1; seed < 20; seed++)
            {
                using var play = Round(seed);
                // Captures the slot name and the optional icon attribute of a slot offering
                // "bullet".
                var slot = Regex.Match(play.Show(), "\\[(Upgrade\\d) \"bullet\"( Icon=\\w+)?\\]");
                if (!slot.Success)
                {
                    continue;
                }
                Assert.Equal(" Icon=bullet", slot.Groups[2].Value);
                play.Do("tap " + slot.Groups[1].Value, "frames 1");
                // Taking the upgrade switches firing to the joystick, as the dump shows.
                Assert.Contains("FireJoy: [fire]", play.Show());
                var shots = Play.Shots();
                play.Do("push fire 0 0", "free fire", "frames 2");
                // The perk granted is read back from plane 1's input entity, so each case checks
                // the flag and bullet prefab of whichever perk was given.
                var input = Contexts.sharedInstance.game.GetEntities().Single(e => e.isInput && e.iD.value == 1);
                var prefab = shots[0].gameObject.value.name;
                switch (input.lastBulletUpGrade.value)
                {
                    case EnumType.BulletUpGrade.BulletLevelUpNumUp:
                        Assert.True(Play.Me.isBulletLevelUpNumUp);
                        Assert.StartsWith("bulletMissleDouble", prefab);
                        // The twin missiles fly 2 units apart.
                        Assert.Equal(2, Vector3.Distance(shots[0].position.value, shots[1].position.value), 2);
                        break;
                    // The stat multipliers of these two wait for a free shared slot (left as found).
                    case EnumType.BulletUpGrade.BulletLevelUpPowerUp:
                        Assert.True(Play.Me.isBulletLevelUpPowerUp);
                        Assert.StartsWith("bulletMisslePower", prefab);
                        break;
                    default:
                        Assert.True(Play.Me.isBulletLevelUpAttackRangeUp);
                        Assert.StartsWith("bulletMissleRange", prefab);
                        break;
                }
                return;
            }
            Assert.Fail("no seed offers the bullet upgrade");
        }

        [Fact]
        public void G7_skill_button_and_F1_to_F3_speed_up_flash_and_shield()
        {
            using var play = Round();
            var me = Play.Me;
            play.Do("push move 0 1", "wait 0.5", "tap Skill", "frames 2");
            var speedUp = Config.skillSpeedUps[0];
            // After the skill, one frame covers (speed + extraSpeed)/30.
            Assert.Equal((me.speed.value + float.Parse(speedUp.extraSpeed)) / 30, Step(play), 3);
            // Two frames into the cooldown the bar reads 99% and the time reads cd - 1; a cd of
            // "10" would show SkillCoolTime=9.
            Assert.Contains("[Skill SkillIcon=accelerate SkillCoolBar=99% SkillCoolTime=" + (int.Parse(speedUp.cd) - 1) + "]", play.Show());

            play.Key("F4");
            var at = me.position.value;
            // F2 moves the plane by the configured flash distance, with up to 0.5 extra for the
            // frame's normal motion.
            play.Key("F2");
            play.Frames(1);
            Assert.InRange(Vector3.Distance(at, me.position.value), float.Parse(Config.skillFlash[0].distance), float.Parse(Config.skillFlash[0].distance) + 0.5f);

            play.Key("F4");
            // The shield shows as a " shield" suffix on plane 1's dump line only after F3.
            Assert.DoesNotContain(" shield", Play.Line(play.Show(), 1));
            play.Key("F3");
            Assert.EndsWith(" shield", Play.Line(play.Show(), 1));
        }

        [Fact]
        public void G8_experience_levels_up_and_the_picker_spends_points_on_stats_and_weapons()
        {
            using var play = Round();
            var me = Play.Me;
            // Each entry reads its component live, so a value can be compared before and after the
            // pick.
            var stats = new System.Collections.Generic.Dictionary<string, System.Func<float>>
            {
                ["health"] = () => me.totalHealth.value, ["attackPower"] = () => me.attackPower.value,
                ["speed"] = () => me.speed.value, ["crit"] = () => me.crit.value, ["recover"] = () => me.healthRecover.value
            };
            // Maps each offered stat name to its slot digit.
            var offer = Regex.Matches(play.Show(), "\\[Upgrade(\\d) \"(\\w+)\"").ToDictionary(m => m.Groups[2].Value, m => m.Groups[1].Value);
            Assert.Equal(3, offer.Count);
            Assert.All(offer.Keys, s => Assert.Contains(s, Config.attributePoint[0].attributepoints));
            var stat = offer.Keys.First(stats.ContainsKey);
            var was = stats[stat]();
            play.Do("tap Upgrade" + offer[stat], "frames 1");
            // The increment is read by reflection from the AttributeAddNum field named after the
            // stat and parsed from its string.
            var add = typeof(AttributeAddNum).GetField(stat).GetValue(Config.attributeAddNum[0]);
            Assert.Equal(was + float.Parse((string)add), stats[stat](), 3);
            Assert.Equal(0, me.upGradePoints.value);
            Assert.DoesNotContain("Upgrade:", play.Show());

            var scale = me.scale.value;
            // Adds the experience for levels 1 to 4 at once (Range(1, 4) is 1, 2, 3, 4), which
            // takes the plane from level 1 to 5 with four points. Its scale grows by 1.02 per
            // level, 1.02⁴ ≈ 1.082.
            me.ReplaceCurrentExp(me.currentExp.value + Enumerable.Range(1, 4).Sum(l => float.Parse(Config.upGrade[l].nextExp)));
            play.Do("wait 0.5");
            Assert.Equal(5, me.level.value);
            Assert.Equal(4, me.upGradePoints.value);
            Assert.Equal(scale * Mathf.Pow(1.02f, 4), me.scale.value, 3);
            Assert.Contains("Level=Lv.5", play.Show());
            // Rounds 1 to 3 each offer names from the matching attributePoint entry, and tapping
            // slot 0 spends one point; the fourth point opens the weapon round.
            for (int round = 1; round < 4; round++)
            {
                Assert.Contains(Regex.Match(play.Show(), "\\[Upgrade0 \"(\\w+)\"").Groups[1].Value, Config.attributePoint[round].attributepoints);
                play.Do("tap Upgrade0", "wait 0.5");
            }
            Assert.Contains("[Upgrade0 \"missile\" Icon=missile] [Upgrade1 \"smallPlane\" Icon=smallPlane] [Upgrade2 \"multiBullet\" Icon=multiBullet] [Upgrade3 \"laser\" Icon=laser] [Upgrade4 \"runningFire\" Icon=runningFire]", play.Show());
            play.Do("tap Upgrade2", "frames 1");
            Assert.Equal(EnumType.BulletType.multiBullet, me.bulletType.value);
            Assert.Equal(0, me.upGradePoints.value);
        }

        // The rules the jobs rest on.

        [Fact]
        public void Fire_waits_out_the_attack_cool_down_and_Space_is_refused_meanwhile()
        {
            using var play = Round();
            var shots = Play.Shots();
            var at = new System.Collections.Generic.List<int>();
            play.Do("hold Fire");
            for (int i = 0; i < 60; i++)
            {
                int had = shots.Count;
                play.Frames(1);
                if (shots.Count > had)
                {
                    at.Add(i);
                }
            }
            play.Do("release Fire", "wait 1");
            // attackSpeed is the cooldown in frames, so consecutive shots are cool to cool + 3
            // frames apart.
            int cool = Play.Me.attackSpeed.value;
            Assert.True(at.Count >= 3);
            // Zip with Skip(1) pairs each shot frame with the next, giving the gaps.
            Assert.All(at.Zip(at.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, cool, cool + 3));

            play.Key("Space");
            int fired = shots.Count;
            // A second Space during the cooldown adds no shot; once cool frames have passed, the
            // next Space fires.
            play.Key("Space");
            Assert.Equal(fired, shots.Count);
            play.Frames(cool);
            play.Key("Space");
            Assert.Equal(fired + 1, shots.Count);
        }

        [Fact]
        public void A_skill_still_cooling_down_is_refused_until_the_cool_down_ends()
        {
            using var play = Round();
            var me = Play.Me;
            var speedUp = Config.skillSpeedUps[0];
            play.Do("push move 0 1", "tap Skill", "wait 2", "tap Skill", "wait 1.1");
            // The speed is back to base, so the second tap during the cooldown started no new
            // boost.
            Assert.Equal(me.speed.value / 30, Step(play), 3);
            var at = me.position.value;
            // F2 is refused while the skill is cooling, so the plane moves less than half a unit
            // in the frame.
            play.Key("F2");
            play.Frames(1);
            Assert.True(Vector3.Distance(at, me.position.value) < 0.5f);
            Assert.Contains("SkillCoolTime=", play.Show());

            // 2 + 1.1 + (cd - 3.2) seconds, plus the frames spent in between, comes to just past
            // cd, and the bar then reads 0%.
            play.Do("free move", "wait " + (int.Parse(speedUp.cd) - 3.2f));
            Assert.Contains("[Skill SkillIcon=accelerate SkillCoolBar=0%]", play.Show());
            play.Do("push move 1 0", "tap Skill", "frames 2");
            Assert.Equal((me.speed.value + float.Parse(speedUp.extraSpeed)) / 30, Step(play), 3);
        }

        [Fact]
        public void Missiles_fly_their_range_then_expire_and_blast_every_plane_within_two_units()
        {
            using var play = Round(1, 100, 101, 102);
            var shots = Play.Shots();
            play.Key("Space");
            var missile = shots.Single();
            // creationIndex is recorded so the loop can tell when Entitas reuses the missile's
            // entity after it expires.
            int made = missile.creationIndex;
            float range = missile.attackRange.value, step = missile.bulletSpeed.value / 30, far = 0;
            for (int i = 0; i < 60 && missile.creationIndex == made && missile.isBullet; i++)
            {
                far = Mathf.Max(far, Vector3.Distance(missile.initPos.value, missile.position.value));
                play.Frames(1);
            }
            Assert.False(missile.creationIndex == made && missile.isBullet);
            // The furthest distance reached lies within one frame's flight of the missile's range.
            Assert.InRange(far, range - step, range + step);

            play.Do("wait 1");
            var me = Play.Me.position.value;
            var planes = new[] { Play.Plane(100), Play.Plane(101), Play.Plane(102) };
            // Plane 100 is 4 units ahead; 101 is 1.5 units from it and gets hit, while 102 is 3.5
            // units away and is untouched.
            var spots = new[] { new Vector3(0, 0, 4), new Vector3(1.5f, 0, 4), new Vector3(-3.5f, 0, 4) };
            var put = planes.Select((p, i) => (p, me + spots[i])).ToArray();
            play.Put(2, put);
            var health = planes.Select(p => p.currentHealth.value).ToArray();
            play.Key("Space");
            play.Put(10, put);
            Assert.True(planes[0].currentHealth.value < health[0]);
            Assert.True(planes[1].currentHealth.value < health[1]);
            Assert.True(planes[2].currentHealth.value >= health[2]);
        }

        [Fact]
        public void Lock_reaches_eight_units_and_a_plane_stops_at_the_arena_edge()
        {
            using var play = Round(1, 100);
            var me = Play.Me.position.value;
            // At 8.3 units the plane is out of lock range; at 7.7 it is locked.
            play.Put(4, (Play.Plane(100), me + new Vector3(0, 0, 8.3f)));
            Assert.DoesNotContain(" locked", play.Show());
            play.Put(4, (Play.Plane(100), me + new Vector3(0, 0, 7.7f)));
            Assert.EndsWith(" locked", Play.Line(play.Show(), 100));

            // Pushing east from x = 39.5 stops the plane with x between 39.5 and 40.
            Play.Me.ReplacePosition(new Vector3(39.5f, 0, 0));
            play.Do("push move 1 0", "wait 1");
            Assert.Equal(0, Step(play));
            Assert.InRange(Play.Me.position.value.x, 39.5f, 40f);
        }

        [Fact]
        public void A_plane_hit_by_several_bullets_in_one_frame_is_shot_down_once()
        {
            // Twin missiles, not locked on, strike the target and a plane beside it together: both
            // blasts reach it.
            using var play = Round(1, 100, 101);
            var target = Play.Plane(100);
            var me = Play.Me.position.value;
            play.Key("L");
            play.Key("L");
            play.Key("Alpha6");
            var spots = new[] { (target, me + new Vector3(1, 0, 3)), (Play.Plane(101), me + new Vector3(-1, 0, 3)) };
            play.Put(2, spots);
            // At 1 health the target dies from the first blast; the kill count stays at 1 though
            // both blasts reach it.
            target.ReplaceCurrentHealth(1);
            play.Do("press Space");
            play.Put(6, spots);
            play.Do("up Space");
            Assert.Equal(1, Play.Me.killNum.value);

            play.Do("wait 1");
            play.Key("Keypad4");
            play.Key("Alpha6");
            var ahead = Play.Me.position.value + new Vector3(0, 0, 3);
            play.Put(2, (target, ahead));
            play.Do("hold Fire");
            // The beam touches the target over several frames, yet the kill count rises by one
            // only.
            target.ReplaceCurrentHealth(1);
            play.Put(3, (target, ahead));
            play.Do("release Fire");
            Assert.Equal(2, Play.Me.killNum.value);
        }

        [Fact]
        public void The_picker_offers_a_stat_up_to_three_times_and_back_or_side_once()
        {
            using var play = Round();
            var me = Play.Me;
            play.Do("tap Upgrade0", "frames 1");
            // Counts taken are set so that back (1), stats at 3 and side or attackSpeed below
            // their caps leave only side (0) and attackSpeed (2) to offer.
            foreach (var name in Config.attributePoint[3].attributepoints)
            {
                me.haveUpGrade.value[name] = name == "back" ? 1 : name == "side" ? 0 : name == "attackSpeed" ? 2 : 3;
            }
            me.ReplaceLevel(3);
            // Level 3 plus the experience for the next level brings the round that draws on the
            // attributePoint[3] entry.
            me.ReplaceCurrentExp(float.Parse(Config.upGrade[3].nextExp));
            play.Do("wait 0.5");
            var offer = Regex.Match(play.Show(), "  Upgrade:(.*)\n").Groups[1].Value;
            // Exactly two slots, Upgrade0 and Upgrade1, each side or attackSpeed.
            Assert.Matches("^ \\[Upgrade[01] \"(side|attackSpeed)\" Icon=\\w+\\] \\[Upgrade[01] \"(side|attackSpeed)\" Icon=\\w+\\]$", offer);
            Assert.Contains("side", offer);
            Assert.Contains("attackSpeed", offer);

            // The weapon round after it shows all five slots again, and so does the next weapon
            // round, ten levels on, whose slots 3 and 4 still answer.
            play.Do("tap Upgrade0", "frames 1");
            me.ReplaceCurrentExp(me.currentExp.value + float.Parse(Config.upGrade[4].nextExp));
            play.Do("wait 0.5");
            Assert.Contains("[Upgrade2 \"multiBullet\" Icon=multiBullet]", play.Show());
            play.Do("tap Upgrade1", "frames 1");
            // Range(5, 10) covers levels 5 to 14, ten levels at once.
            me.ReplaceCurrentExp(me.currentExp.value + Enumerable.Range(5, 10).Sum(l => float.Parse(Config.upGrade[l].nextExp)));
            play.Do("wait 1");
            // Nine stat rounds are spent on slot 0 before the weapon round, where slot 3 still
            // selects the laser.
            for (int round = 5; round < 14; round++)
            {
                play.Do("tap Upgrade0", "wait 0.5");
            }
            play.Do("tap Upgrade3", "frames 1");
            Assert.Equal(EnumType.BulletType.laser, me.bulletType.value);
        }
    }
}
