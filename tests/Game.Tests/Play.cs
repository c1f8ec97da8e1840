using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// A fresh game for one test: the host's scene, a PlayerPrefs file of its own and a fixed
    /// seed, driven with the host's commands.
    /// </summary>
    public sealed class Play : IDisposable
    {
        readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".json");

        public GameHost Host { get; }

        public Play(int seed = 1)
        {
            Host = new GameHost(prefs, seed);
        }

        public void Dispose()
        {
            File.Delete(prefs);
        }

        // Runs commands; a refused one fails the test.
        public void Do(params string[] lines)
        {
            foreach (var line in lines)
            {
                Assert.Equal("", Host.Run(line));
            }
        }

        public string Show()
        {
            return Host.Run("show");
        }

        public void Frames(int n)
        {
            Do("frames " + n);
        }

        public static GameEntity Plane(int id)
        {
            return Contexts.sharedInstance.game.GetEntities().Single(e => e.isPlane && e.hasID && e.iD.value == id);
        }

        public static GameEntity Me => Plane(1);

        public static GameEntity[] Ais => Contexts.sharedInstance.game.GetEntities().Where(e => e.isPlane && e.isAI).ToArray();

        public static string Line(string show, int id)
        {
            return show.Split('\n').Single(l => l.StartsWith("  plane " + id + " "));
        }

        // Steers with the move joystick toward a moving target until done says so.
        public bool FlyTo(Func<Vector3> target, Func<bool> done, int maxFrames = 900)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done())
                {
                    Do("free move");
                    return true;
                }
                var d = target() - Me.position.value;
                d.y = 0;
                if (d.magnitude > 0.01f)
                {
                    d = d.normalized;
                    Do(string.Format(CultureInfo.InvariantCulture, "push move {0} {1}", d.x, d.z));
                }
                Frames(1);
            }
            Do("free move");
            return false;
        }

        public bool FlyTo(Vector3 target, float within = 0.3f)
        {
            return FlyTo(() => target, () => Vector3.Distance(Me.position.value, new Vector3(target.x, 0, target.z)) < within);
        }

        // Fixtures: the local plane outlasts the AI fire, the AI planes' new bullets do no harm.
        public static void Tough()
        {
            Me.ReplaceTotalHealth(100000);
            Me.ReplaceCurrentHealth(100000);
        }

        public static void Calm()
        {
            foreach (var ai in Ais)
            {
                ai.ReplaceAttackPower(0);
            }
        }

        // Experience gathered this round, across level-ups.
        public static float Exp()
        {
            var levels = plane.config.LoadedConfigData.configData.upGrade.Take(Me.level.value);
            return levels.Sum(l => float.Parse(l.nextExp)) + Me.currentExp.value;
        }

        // The local plane's bullets from now on, as they are made (read them before they expire).
        public static System.Collections.Generic.List<GameEntity> Shots()
        {
            var shots = new System.Collections.Generic.List<GameEntity>();
            var made = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Bullet, GameMatcher.BulletPlane, GameMatcher.InitPos));
            made.OnEntityAdded += (group, e, index, component) =>
            {
                if (e.bulletPlane.value == GamingData.Instance.LocalID)
                {
                    shots.Add(e);
                }
            };
            return shots;
        }

        // Holds planes at spots (and the local plane where it is) for a few frames.
        public void Put(int frames, params (GameEntity plane, Vector3 spot)[] spots)
        {
            for (int i = 0; i < frames; i++)
            {
                foreach (var (plane, spot) in spots)
                {
                    plane.ReplacePosition(spot);
                }
                Frames(1);
            }
        }

        // A key tapped: down for a frame, then up.
        public void Key(string key)
        {
            Do("press " + key, "frames 1", "up " + key, "frames 1");
        }

        // The local plane goes down the way a black cloud kills it.
        public static void Die()
        {
            Me.ReplaceCurrentHealth(0);
            Me.isNoHealth = true;
        }
    }
}
