/*
 * Drives the game from text commands instead of touches and keys. Run splits a line into words,
 * runs a frame when two input commands would land in the same frame, and hands off to a handler.
 * Each handler finds the named control in the scene and calls its pointer, joystick, key or text
 * entry point directly. Find resolves controls by name or path ending, and Refusal turns a missing
 * or non-interactable control into a message. Show renders the visible panels, planes, bullets,
 * audio and balances as text. The constructor builds the scene and runs one frame, optionally
 * resetting static state and PlayerPrefs first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The stand-in for a touch screen and keyboard: runs one typed command at a time against the
    /// scene and returns what it prints. Program and the tests share it.
    /// </summary>
    public class GameHost
    {
        /// <summary>
        /// Returned by help, and appended to the reply for an unknown command.
        /// </summary>
        public const string Help =
            "commands: tap <control> | hold <control> | release <control> | push <move|fire> <x> <y> | free <move|fire> |\n" +
            "          press <key> | up <key> | type <field> [text] | frames <n> | wait <seconds> | show | seed <n> | quit";

        /// <summary>
        /// Set only by the quit command; nothing in this class resets it.
        /// </summary>
        public bool Quit { get; private set; }

        // A touch lands in a frame after the one whose screen change shows its control.
        int lastInputFrame = -1;

        /// <summary>
        /// Builds the scene and runs its first frame. With a prefs file, starts from a clean slate
        /// first: the engine's objects, the entity context, stand-in state and that PlayerPrefs file.
        /// </summary>
        public GameHost(string freshPrefsFile = null, int? seed = null)
        {
            // The engine objects, entity context, start listeners, ad state and payment flag are
            // cleared before the prefs file is deleted and repointed. The scene built next
            // therefore keeps nothing from a previous GameHost in the same process.
            if (freshPrefsFile != null)
            {
                EngineLoop.Clear();
                Contexts.sharedInstance = new Contexts();
                GameCtrl.evtGameStart.RemoveAllListeners();
                AdMgr.Reset();
                ZALNERIO.IAPCtrl.PayNext = false;
                // File.Delete does not throw when the file does not exist, so a first run with a
                // new path works.
                File.Delete(freshPrefsFile);
                PlayerPrefs.FilePath = freshPrefsFile;
            }
            if (seed.HasValue)
            {
                // Seeds before the scene is built, so the build and the first frame already draw
                // from the seeded sequence.
                UnityEngine.Random.InitState(seed.Value);
            }
            // A later scene load request rebuilds the whole scene through GameScene.Build. The
            // requested index is ignored.
            SceneManager.SceneLoadRequested = index => GameScene.Build();
            GameScene.Build();
            // Runs one frame so the scene's Start methods have run before the first command.
            EngineLoop.Frame();
        }

        public string Run(string line)
        {
            // A null or blank line, and any line starting with #, returns "". Splitting on null
            // separators splits on whitespace, and RemoveEmptyEntries drops runs of it, so "tap
            // Fight" gives two words.
            var words = (line ?? "").Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return "";
            }
            string arg = words.Length > 1 ? words[1] : null;
            try
            {
                string verb = words[0].ToLowerInvariant();
                // Only these verbs count as input. frames, wait, show, seed, quit and help never
                // trigger the extra frame.
                bool input = Array.IndexOf(new[] { "tap", "hold", "release", "push", "free", "press", "up", "type" }, verb) >= 0;
                if (input)
                {
                    // Example: a tap at frame 5 sets lastInputFrame to 5. A second input still at
                    // frame 5 first runs a frame, so it lands at frame 6, after the screen has
                    // shown the first tap's effect.
                    if (lastInputFrame == Time.frameCount)
                    {
                        EngineLoop.Frame();
                    }
                    lastInputFrame = Time.frameCount;
                }
                switch (verb)
                {
                    case "tap": return Tap(arg);
                    case "hold": return Pointer(arg, true);
                    case "release": return Pointer(arg, false);
                    // x and y come from words 2 and 3. A missing or malformed number throws
                    // FormatException, which is reported as, for example, "push: missing number".
                    case "push": return Push(arg, Number(words, 2), Number(words, 3));
                    case "free": return Push(arg, 0, 0, true);
                    case "press": Input.Press(Key(arg)); return "";
                    case "up": Input.Release(Key(arg)); return "";
                    case "type": return Type(arg, string.Join(" ", words.Skip(2)));
                    // frames truncates a fractional count through the int cast. wait rounds
                    // seconds times FramesPerSecond: wait 0.5 at 60 frames per second runs 30
                    // frames.
                    case "frames": EngineLoop.Frames((int)Number(words, 1)); return "";
                    case "wait": EngineLoop.Frames((int)Math.Round(Number(words, 1) * EngineLoop.FramesPerSecond)); return "";
                    case "show": return Show();
                    case "seed": UnityEngine.Random.InitState((int)Number(words, 1)); return "";
                    case "quit": Quit = true; return "";
                    // Verbs are matched lower-cased, so "TAP" works. The unknown-command reply
                    // echoes the word as typed.
                    case "help": return Help;
                }
                return "unknown command '" + words[0] + "'\n" + Help;
            }
            catch (FormatException ex)
            {
                // Only FormatException is caught, which Number and Key raise and float.Parse
                // raises on malformed text. Any other exception reaches the caller.
                return words[0] + ": " + ex.Message;
            }
        }

        static float Number(string[] words, int index)
        {
            if (index >= words.Length)
            {
                throw new FormatException("missing number");
            }
            // InvariantCulture makes '.' the decimal point on every machine, so "0.5" parses the
            // same everywhere.
            return float.Parse(words[index], CultureInfo.InvariantCulture);
        }

        static KeyCode Key(string name)
        {
            KeyCode key;
            // TryParse with ignoreCase true accepts "space" as well as "Space". Enum.TryParse also
            // accepts numeric strings.
            if (name == null || !Enum.TryParse(name, true, out key))
            {
                throw new FormatException("unknown key '" + name + "' (KeyCode names: W, Space, F1, Keypad3, ...)");
            }
            return key;
        }

        // Scene objects by name, or by a path ending (Parent/Child), live ones first.
        static List<T> Find<T>(string name) where T : Component
        {
            var found = new List<T>();
            if (string.IsNullOrEmpty(name))
            {
                return found;
            }
            foreach (var c in UnityEngine.Object.FindObjectsOfType<Component>().OfType<T>())
            {
                // Matching after a '/' keeps "Fight" from matching "QuickFight". A longer ending
                // such as "FightMode/Fight" picks one of several objects with the same name.
                if (Path(c.transform).EndsWith("/" + name))
                {
                    found.Add(c);
                }
            }
            // Sorting descending on a bool puts true first, and LINQ ordering is stable, so scan
            // order is kept within each half. Callers act on found[0].
            return found.OrderByDescending(c => Touchable(c.transform) && (!(c is Selectable s) || s.IsInteractable())).ToList();
        }

        static string Path(Transform t)
        {
            // Builds "/Root/Child/..." recursively up to the scene root. Find compares against
            // this string.
            return t.parent == null ? "/" + t.name : Path(t.parent) + "/" + t.name;
        }

        // Visible enough to be hit: every CanvasGroup above lets raycasts through.
        static bool Touchable(Transform t)
        {
            // Unlike Visible, this ignores alpha: a faded group that still blocks raycasts counts
            // as touchable.
            for (; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.blocksRaycasts)
                {
                    return false;
                }
            }
            return true;
        }

        static string Refusal<T>(List<T> found, string what, string name) where T : Component
        {
            if (found.Count == 0)
            {
                return what + " '" + name + "' is not on screen (show lists the controls)";
            }
            var c = found[0];
            // && binds tighter than ||. So this is a refusal when the control is a Selectable that
            // is disabled or not interactable, or when it is not touchable, whatever its type.
            if (c is Selectable s && (!s.enabled || !s.IsInteractable()) || !Touchable(c.transform))
            {
                return what + " '" + name + "' is not interactable";
            }
            return null;
        }

        string Tap(string name)
        {
            // Only Buttons and Toggles can be tapped. Other Selectables with the name are filtered
            // out before Refusal, so they read as "not on screen".
            var found = Find<Selectable>(name).Where(s => s is Button || s is Toggle).ToList();
            var refusal = Refusal(found, "control", name);
            if (refusal != null)
            {
                return refusal;
            }
            // The click goes straight to the control without a raycast. Refusal's checks take the
            // place of a hit test.
            var data = new PointerEventData(EventSystem.current);
            if (found[0] is Button button)
            {
                button.OnPointerClick(data);
            }
            else
            {
                ((Toggle)found[0]).OnPointerClick(data);
            }
            return "";
        }

        string Pointer(string name, bool down)
        {
            var found = Find<EventTrigger>(name);
            // A release only needs the control to exist. One that became hidden or
            // non-interactable while held still receives OnPointerUp.
            var refusal = down ? Refusal(found, "control", name) : found.Count == 0 ? "control '" + name + "' not found" : null;
            if (refusal != null)
            {
                return refusal;
            }
            var data = new PointerEventData(EventSystem.current);
            if (down)
            {
                found[0].OnPointerDown(data);
            }
            else
            {
                found[0].OnPointerUp(data);
            }
            return "";
        }

        string Push(string name, float x, float y, bool release = false)
        {
            // free releases even a hidden joystick; only push checks Touchable. While fire mode is
            // click, the FireJoy group has blocksRaycasts false, so push on fire gets the hidden
            // reply.
            var joystick = ETCInput.GetControlJoystick(name ?? "");
            if (joystick == null || !joystick.gameObject.activeInHierarchy)
            {
                return "joystick '" + name + "' is not on screen (move, fire: during a round)";
            }
            if (release)
            {
                joystick.ReleaseTouch();
                return "";
            }
            if (!Touchable(joystick.transform))
            {
                return "joystick '" + name + "' is hidden (fire mode is click)";
            }
            joystick.Push(new Vector2(x, y));
            return "";
        }

        string Type(string name, string text)
        {
            var found = Find<InputField>(name);
            var refusal = Refusal(found, "field", name);
            if (refusal != null)
            {
                return refusal;
            }
            // The text is assigned whole rather than typed key by key, and the field is then
            // deactivated.
            found[0].text = text;
            found[0].DeactivateInputField();
            return "";
        }

        /// <summary>
        /// The screen: each visible panel (a shown CanvasGroup) with its texts (Name=text), bars
        /// (images named *Bar, as a percentage), icons (images named *Icon, their sprite) and controls ([Name], [Name "label"]; * when not
        /// interactable), the hangar preview, shoot-down texts, props and traps, the planes (id, name,
        /// prefab, level, health, kills, weapon, position, flags), the local plane's bullets in flight, the music and
        /// sounds, the balances.
        /// </summary>
        public string Show()
        {
            var sb = new StringBuilder();
            // Header line, for example "-- frame 120, 2.0 s --".
            sb.AppendFormat(CultureInfo.InvariantCulture, "-- frame {0}, {1:0.0} s --\n", Time.frameCount, Time.time);
            var canvas = GameObject.Find("Canvas");
            if (canvas != null)
            {
                // GetComponentsInChildren without true skips groups on inactive objects. A nested
                // group prints on its own line, because Items stops at child groups.
                foreach (var group in canvas.GetComponentsInChildren<CanvasGroup>())
                {
                    Panel(sb, group.transform, group.name);
                }
            }
            // The preview root holds the stand at child 0, so more than one child means a model is
            // present.
            var preview = GameObject.Find("渲染飞机");
            if (preview != null && preview.transform.childCount > 1)
            {
                // The newest model: a swapped-out one goes at the end of the frame.
                sb.Append("  preview: ").Append(preview.transform.GetChild(preview.transform.childCount - 1).name.Replace("(Clone)", "")).Append('\n');
            }
            var health = GameObject.Find("CanvasHealth");
            if (health != null)
            {
                foreach (var text in health.GetComponentsInChildren<Text>())
                {
                    // Skips empty texts and the texts of name panels, leaving lines such as the
                    // shoot-down texts.
                    if (text.GetComponentInParent<PanelName>() == null && text.text != "")
                    {
                        sb.Append("  ").Append(text.text).Append('\n');
                    }
                }
            }
            // Props and traps are counted only while a round runs.
            if (GameCtrl.instance != null && GameCtrl.instance.isRuning)
            {
                sb.AppendFormat("  props: {0} health, {1} exp; traps: {2} air flows, {3} black clouds, {4} clouds\n",
                    Count<healthprop>(), Count<expprop>(), Count<AirFlow>(), Count<BlackCloud>(), Count<Cloud>());
            }
            // Planes are printed in ID order. Format index {10} is the prefab, placed after the
            // name. Positions show x and z because the camera looks down the y axis.
            var planes = Contexts.sharedInstance.game.GetEntities().Where(e => e.isPlane && e.hasID).OrderBy(e => e.iD.value);
            foreach (var e in planes)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "  plane {0} {1} {10} Lv.{2} health {3:0}/{4:0} kills {5} {6} at ({7:0.0}, {8:0.0}){9}\n",
                    e.iD.value, e.name.value, e.level.value, e.currentHealth.value, e.totalHealth.value,
                    e.killNum.value, e.bulletType.value, e.position.value.x, e.position.value.z,
                    Flags(e), e.prefab.value);
            }
            // Selects only bullets fired by the local plane that have a position and are not
            // marked destroyed.
            var shots = Contexts.sharedInstance.game.GetEntities().Where(e => e.isBullet && e.hasBulletPlane && e.bulletPlane.value == GamingData.Instance.LocalID && e.hasPosition && !e.isDestroy);
            foreach (var e in shots.OrderBy(e => e.bulletType.value))
            {
                // Bullet type none is printed as back or side according to isBackBullet.
                sb.AppendFormat(CultureInfo.InvariantCulture, "  your bullet {0} at ({1:0.0}, {2:0.0})\n",
                    e.bulletType.value == EnumType.BulletType.none ? (e.isBackBullet ? "back" : "side") : e.bulletType.value.ToString(), e.position.value.x, e.position.value.z);
            }
            var playlist = PlaylistController.Instance;
            // A group is listed while it has an active voice. With ?. a null group gives a null
            // count, and null > 0 is false, so such a group is treated as silent.
            var sounds = MasterAudio.RuntimeSoundGroupNames.Where(n => MasterAudio.GrabGroup(n, false)?.ActiveVoices > 0);
            sb.AppendFormat("  music: {0}; sounds: {1}\n",
                playlist != null && playlist.IsPlaying ? playlist.CurrentPlaylist.playlistName : "off", string.Join(" ", sounds));
            // Balances are read from PlayerPrefs, not from the texts on screen.
            sb.AppendFormat("  money {0}, diamonds {1}\n", PlayerPrefs.GetInt(PrefsString.MONEY), PlayerPrefs.GetInt(PrefsString.DIAMOND));
            return sb.ToString();
        }

        static int Count<T>() where T : Component
        {
            return UnityEngine.Object.FindObjectsOfType<T>().Length;
        }

        // What the screen shows on and around a plane.
        static string Flags(GameEntity e)
        {
            var flags = new StringBuilder();
            var view = e.hasGameObject ? e.gameObject.value : null;
            // Unity names an instantiated copy "<name>(Clone)", so this finds a locktarget
            // instance parented under the plane.
            var marker = view == null ? null : view.transform.Find("locktarget(Clone)");
            var shield = view == null ? null : view.transform.Find("Shield");
            if (e.isNoHealth) flags.Append(" down");
            // Flags concatenate in this fixed order, for example " down points 2 shield".
            if (e.upGradePoints.value > 0) flags.Append(" points ").Append(e.upGradePoints.value);
            if (e.isInCloud) flags.Append(" cloud");
            if (e.isInBlackCloud) flags.Append(" storm");
            if (e.isInAirFlow) flags.Append(" airflow");
            if (shield != null && shield.gameObject.activeSelf) flags.Append(" shield");
            if (marker != null && marker.gameObject.activeSelf) flags.Append(" locked");
            return flags.ToString();
        }

        /// <summary>
        /// Hidden means some enabled group above has alpha 0.01 or less. Panels are filtered by
        /// this while controls use Touchable, so a panel can be listed while its controls carry a
        /// star.
        /// </summary>
        static bool Visible(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && group.alpha <= 0.01f)
                {
                    return false;
                }
            }
            return true;
        }

        static void Panel(StringBuilder sb, Transform group, string name)
        {
            if (!Visible(group))
            {
                return;
            }
            var items = new List<string>();
            Items(group, items, true);
            if (items.Count > 0)
            {
                sb.Append("  ").Append(name).Append(':');
                foreach (var item in items)
                {
                    sb.Append(' ').Append(item);
                }
                sb.Append('\n');
            }
        }

        static void Items(Transform t, List<string> items, bool top)
        {
            // Inactive subtrees and nested CanvasGroups are skipped, since a nested group prints
            // as its own panel in Show. top lets the panel's own group through.
            if (!t.gameObject.activeInHierarchy || !top && t.GetComponent<CanvasGroup>() != null)
            {
                return;
            }
            var inner = new List<string>();
            for (int i = 0; i < t.childCount; i++)
            {
                Items(t.GetChild(i), inner, false);
            }
            Behaviour control = t.GetComponent<Selectable>();
            // Tries Selectable first, then EventTrigger, then ETCJoystick. The cast to Behaviour
            // lets ?? chain the three types.
            control = control ?? (Behaviour)t.GetComponent<EventTrigger>() ?? t.GetComponent<ETCJoystick>();
            var text = t.GetComponent<Text>();
            var image = t.GetComponent<Image>();
            if (control != null)
            {
                var shown = new StringBuilder(t.name);
                foreach (var item in inner)
                {
                    // A child text named Label appears quoted, and is dropped when it equals the
                    // control's name. Back labelled "Back" shows [Back]; AddGold labelled "+"
                    // shows [AddGold "+"].
                    bool label = item.StartsWith("Label=");
                    if (!label || item.Substring(6) != t.name)
                    {
                        shown.Append(label ? " \"" + item.Substring(6) + "\"" : " " + item);
                    }
                }
                if (control is Toggle toggle)
                {
                    shown.Append(toggle.isOn ? " on" : " off");
                }
                bool live = control.enabled && (!(control is Selectable s) || s.IsInteractable()) && Touchable(t);
                // A star marks a control that is disabled, not interactable, or under a group that
                // blocks no raycasts. The control's children never appear outside its brackets.
                items.Add("[" + shown + (live ? "]" : "]*"));
                return;
            }
            // Each node reports at most one of text, bar or icon, in that order, followed by its
            // children. A bar's fillAmount of 0.456 prints as 46%.
            if (text != null && text.enabled && text.text != "")
            {
                items.Add(t.name + "=" + text.text);
            }
            else if (image != null && image.enabled && t.name.EndsWith("Bar"))
            {
                items.Add(t.name + "=" + Mathf.RoundToInt(image.fillAmount * 100) + "%");
            }
            else if (image != null && image.enabled && image.sprite != null && t.name.EndsWith("Icon"))
            {
                items.Add(t.name + "=" + image.sprite.name);
            }
            items.AddRange(inner);
        }
    }
}
