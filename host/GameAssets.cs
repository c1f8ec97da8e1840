/*
 * Registers under Resources, by name, the prefabs and sprites the game loads. Each one carries the
 * children, scripts, colliders and layer the scripts expect, but only blank white-texture art.
 * Build writes the seven layer names (layers 8 to 14) on every call, and builds the assets only on
 * its first call, guarded by the static built flag. Prefab, Jet, Laser, Effect, Labels and Music
 * each create a GameObject tree, attach components and pass the root to Resources.Add. Trigger and
 * Box add colliders to what Prefab returns. Resources.BuildingAssets stays true for the whole
 * build and is reset in a finally block.
 */
using System;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The Resources prefabs and sprites the game loads by name: the scripts, children, colliders and
    /// layers the code relies on, with blank art. Built once per process.
    /// </summary>
    public static class GameAssets
    {
        // Layer indices of the project's layer table (Unity keeps 0-7 for its own layers).
        public const int Bullet = 8, Bullet2d = 9, Plane = 10, Props = 11, Traps = 12, Scene = 13, Traps3D = 14;

        /// <summary>
        /// Runs parallel to the constants above: LayerNames[i] names layer Bullet + i, so this
        /// order must match 8 to 14. For example, "Bullet2d" is index 1 and names layer 9.
        /// </summary>
        static readonly string[] LayerNames = { "Bullet", "Bullet2d", "Plane", "Props", "Traps", "Scene", "Traps3D" };

        /// <summary>
        /// Sound group names that Music registers on the MasterAudio object, all added with the
        /// same settings.
        /// </summary>
        static readonly string[] Sounds =
        {
            "ButtonClick", "ButtonClickback", "Missile", "Shell", "Laser", "stutterer", "skinbutton", "Coin", "thunder",
            "Destroy", "kill", "getitem", "gethealth", "attackclick", "success", "hit"
        };

        // "bullet" is also a bullet prefab: Resources keeps both under the name.
        static readonly string[] SpriteNames =
        {
            "accelerate", "flash", "shield", "missile", "smallPlane", "multiBullet", "laser", "runningFire", "bullet", "health",
            "speed", "attackPower", "attackSpeed", "attackRange", "recover", "bulletSpeed", "crit", "side", "back", "空图"
        };

        /// <summary>
        /// Bullet prefab names. Each gets layer Bullet, a BulletMonoScript and a trigger sphere of
        /// radius 0.3.
        /// </summary>
        static readonly string[] Bullets =
        {
            "MultiMissile", "bulletMissleDouble", "bulletMisslePower", "bulletMissleRange", "bullet", "bulletDouble",
            "bulletPower", "bulletRange", "bulletSide", "bulletBack", "bulletBack2", "RunningFire", "RunningFireNum",
            "RunningFireSpeed", "MultiMissilePower"
        };

        /// <summary>
        /// Set on the first Build. GameScene.Build calls Build again on every scene rebuild, and
        /// those later calls only rewrite the layer names.
        /// </summary>
        static bool built;

        public static void Build()
        {
            // Comes before the built check, so the layer names are written on every call, not only
            // the first.
            for (int i = 0; i < LayerNames.Length; i++)
            {
                LayerMask.SetLayerName(Bullet + i, LayerNames[i]);
            }
            if (built)
            {
                return;
            }
            built = true;
            // Lowered again in finally even when a step throws. Because built was already set, a
            // build that throws part way is not attempted again.
            Resources.BuildingAssets = true;
            try
            {
                foreach (var name in SpriteNames)
                {
                    Resources.Add(name, NewSprite(name));
                }
                // Builds 11 jet types (t = 0 to 10) with 3 variants each: 33 prefabs, Jet_0_1 to
                // Jet_10_3. The hangar in GameScene also builds 11 plane buttons.
                for (int t = 0; t < 11; t++)
                {
                    for (int n = 1; n <= 3; n++)
                    {
                        Jet("Jet_" + t + "_" + n);
                    }
                }
                foreach (var name in Bullets)
                {
                    Trigger(Prefab(name, Bullet, typeof(BulletMonoScript)), 0.3f);
                }
                foreach (var name in new[] { "LazerBlue", "LazerBlack", "LazerRed" })
                {
                    Laser(name);
                }
                Trigger(Prefab("healthprop", Props, typeof(healthprop)), 0.5f);
                Trigger(Prefab("expprop", Props, typeof(expprop)), 0.5f);
                // Air flows get a 3 x 1 x 10 trigger box. Black clouds get a solid 6 x 1 x 6 box,
                // and plain clouds a trigger box of the same size.
                Box(Prefab("airflow", Traps, typeof(AirFlow)), new Vector3(3, 1, 10), true);
                // Builds five of each cloud kind, numbered 1 to 5. BlackCloudbig gets layer 0, no
                // script and no collider, only its Model child.
                for (int i = 1; i <= 5; i++)
                {
                    Box(Prefab("blackcloud" + i, Traps, typeof(BlackCloud)), new Vector3(6, 1, 6), false);
                    Box(Prefab("cloud" + i, Traps, typeof(Cloud)), new Vector3(6, 1, 6), true);
                    Prefab("BlackCloudbig" + i, 0);
                }
                // bomb lasts 1.5 s and the two hits 0.8 s. LazerHit and OnFire pass 0, so they
                // loop and get no AutoDestroyPartis.
                Effect("bomb", 1.5f);
                Effect("MissileHit", 0.8f);
                Effect("BulletHit", 0.8f);
                Effect("LazerHit", 0f);
                Effect("OnFire", 0f);
                Prefab("locktarget", 0);
                // SmallPlane keeps layer 0 rather than Plane, and has no collider.
                Prefab("SmallPlane", 0, typeof(SmallPlaneMono));
                Labels();
                Music();
            }
            finally
            {
                Resources.BuildingAssets = false;
            }
        }

        /// <summary>
        /// Every sprite is the same white texture under a new name, so the name is all that tells
        /// them apart. GameHost.Show prints that name for *Icon images.
        /// </summary>
        public static Sprite NewSprite(string name)
        {
            var sprite = Sprite.Create(Texture2D.whiteTexture);
            sprite.name = name;
            return sprite;
        }

        /// <summary>
        /// Adds an empty Model child before any script, then the scripts in the order given, and
        /// registers the root under its name. With no scripts the result is just a named holder on
        /// the given layer.
        /// </summary>
        static GameObject Prefab(string name, int layer, params Type[] scripts)
        {
            var go = new GameObject(name);
            go.layer = layer;
            Child(go, "Model");
            foreach (var script in scripts)
            {
                go.AddComponent(script);
            }
            Resources.Add(name, go);
            return go;
        }

        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            // worldPositionStays false keeps the child's local position, rotation and scale at
            // their defaults relative to the parent.
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        static void Trigger(GameObject go, float radius)
        {
            // The radius is in the object's local units, so it scales with the object.
            var col = go.AddComponent<SphereCollider>();
            col.radius = radius;
            col.isTrigger = true;
        }

        static void Box(GameObject go, Vector3 size, bool trigger)
        {
            var col = go.AddComponent<BoxCollider>();
            col.size = size;
            col.isTrigger = trigger;
        }

        // Collider on the linked root, layer Plane; the model banks inside innerPlane.
        static void Jet(string name)
        {
            var jet = new GameObject(name);
            jet.layer = Plane;
            // The Shield and LockRange children below start inactive. PlaneMonoScript receives
            // them through goShield and canvasLockRange.
            jet.AddComponent<SphereCollider>().radius = 0.7f;
            var inner = Child(jet, "Inner");
            // Shader.Find looks the shader up by name, and each jet gets its own new Material
            // instance.
            Child(inner, "Model").AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Shader Forge/Plane_1"));
            Child(inner, "Exhaust").AddComponent<ParticleSystem>().loop = true;
            var shield = Child(jet, "Shield");
            shield.SetActive(false);
            var lockRange = Child(jet, "LockRange");
            Child(lockRange, "Ring");
            lockRange.SetActive(false);
            var script = jet.AddComponent<PlaneMonoScript>();
            script.innerPlane = inner.transform;
            script.goShield = shield;
            script.canvasLockRange = lockRange;
            jet.AddComponent<EntityLink>();
            Resources.Add(name, jet);
        }

        // Child 0 carries the beam's shader values, child 3 the 1 x 1 x 1 collider that
        // CreateBulletSystem scales to the beam's width and length; the Rigidbody routes its
        // trigger messages to the root.
        static void Laser(string name)
        {
            var laser = new GameObject(name);
            laser.layer = Bullet;
            Child(laser, "Beam").AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material(Shader.Find("Laser"));
            Child(laser, "Muzzle");
            Child(laser, "Tip");
            var body = Child(laser, "Body");
            body.layer = Bullet;
            var col = body.AddComponent<BoxCollider>();
            // Centre z 0.5 with the default unit size spans z 0 to 1. Scaling z by a length L then
            // spans 0 to L, so the beam grows forward from the root.
            col.center = new Vector3(0, 0, 0.5f);
            col.isTrigger = true;
            // Kinematic, so the physics simulation does not move the beam.
            laser.AddComponent<Rigidbody>().isKinematic = true;
            laser.AddComponent<BulletMonoScript>();
            Resources.Add(name, laser);
        }

        // Hit effects play once and remove themselves; looping ones are switched by the game.
        static void Effect(string name, float life)
        {
            var go = Prefab(name, 0);
            var ps = go.AddComponent<ParticleSystem>();
            // Any life of 0 or less loops, a negative one included. Only a positive life gets a
            // destroy delay.
            ps.loop = life <= 0;
            if (life > 0)
            {
                var auto = go.AddComponent<AutoDestroyPartis>();
                auto.destroyDelay = life;
            }
        }

        static GameObject Ui(string name, Transform parent)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            return go;
        }

        static void Labels()
        {
            // Builds three UI prefabs, each a RectTransform root: the shoot-down text, a health
            // bar with a rank icon, and a name panel with name, health and rank texts.
            var shot = new GameObject("shootdownText", typeof(RectTransform));
            shot.AddComponent<Text>().text = "Shot down!";
            shot.AddComponent<ShootDowMono>();
            Resources.Add("shootdownText", shot);

            var bar = new GameObject("PanelHealth", typeof(RectTransform));
            var health = bar.AddComponent<PanelHealth>();
            health.slider = Ui("HealthBar", bar.transform).AddComponent<Image>();
            health.imgRank = Ui("RankIcon", bar.transform).AddComponent<Image>();
            health.spHealthColor = NewSprite("enemyBar");
            // Rank sprites in the order gold, silver, bronze.
            health.listRankSprites = new System.Collections.Generic.List<Sprite> { NewSprite("gold"), NewSprite("silver"), NewSprite("bronze") };
            Resources.Add("PanelHealth", bar);

            var label = new GameObject("PanelName", typeof(RectTransform));
            var panel = label.AddComponent<PanelName>();
            panel.txtName = Ui("Name", label.transform).AddComponent<Text>();
            panel.txtHealth = Ui("Health", label.transform).AddComponent<Text>();
            panel.txtRank = Ui("Rank", label.transform).AddComponent<Text>();
            Resources.Add("PanelName", label);
        }

        // MusicCtrl instantiates both referenced objects in its Awake: the Master Audio object with
        // the sound groups the game plays and the playlists, and the playlist controller.
        static void Music()
        {
            var audio = new GameObject("MasterAudio").AddComponent<MasterAudio>();
            foreach (var sound in Sounds)
            {
                // Every group and both playlists are registered on this one MasterAudio instance,
                // passed as the last argument.
                MasterAudio.AddGroup(sound, 3, 0.5f, audio);
            }
            // Both playlists pass 60f. gameplay holds two tracks and gamestart one.
            MasterAudio.AddPlaylist("gamestart", new[] { "menu theme" }, 60f, audio);
            MasterAudio.AddPlaylist("gameplay", new[] { "battle theme 1", "battle theme 2" }, 60f, audio);
            var playlist = new GameObject("PlaylistController").AddComponent<PlaylistController>();

            var music = new GameObject("MusicCtrl").AddComponent<MusicCtrl>();
            music.masterAudio = audio.gameObject;
            music.goPlaylist = playlist.gameObject;
            Resources.Add("MusicCtrl", music.gameObject);
        }
    }
}
