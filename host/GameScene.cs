/*
 * Builds the game's scene in code: managers, camera, the health canvas, the hangar preview and the
 * menu canvas with every panel the scripts reference. Each top-level object goes through Root,
 * which creates it inactive and records it in roots. Build wires fields while everything is off,
 * then activates the roots in creation order. Ui, Label, Picture, Btn and Buttons create UI
 * children under a parent. Group makes CanvasGroup panels, and Show switches their alpha,
 * interactable and blocksRaycasts together. GameAssets.Build runs first, so the Resources prefabs
 * exist before any script wakes.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds the objects the game's scene holds, wired as the scripts expect and in their start
    /// state. Roots are built inactive and switched on at the end, so every Awake and OnEnable sees
    /// its fields set; Starts run in the first frame.
    /// </summary>
    public static class GameScene
    {
        /// <summary>
        /// Roots of the current build, in creation order. GameCtrl is added last, so it is
        /// activated after the managers and the canvas.
        /// </summary>
        static readonly List<GameObject> roots = new List<GameObject>();

        public static void Build()
        {
            // GameAssets.Build only rewrites layer names after its first call, so a rebuilt scene
            // reuses the same registered prefabs.
            GameAssets.Build();
            // Empties the list only; objects from a previous build are not destroyed here.
            roots.Clear();

            var layers = Root("LayerCtrl").AddComponent<LayerCtrl>();
            // Each mask is a single bit for its layer: Bullet is layer 8, so bulletMask is 1 << 8
            // = 256.
            layers.bulletMask = 1 << GameAssets.Bullet;
            layers.bullet2dMask = 1 << GameAssets.Bullet2d;
            layers.planeMask = 1 << GameAssets.Plane;
            layers.propsMask = 1 << GameAssets.Props;
            layers.trapsMask = 1 << GameAssets.Traps;
            layers.sceneMask = 1 << GameAssets.Scene;
            layers.traps3DMask = 1 << GameAssets.Traps3D;
            Root("EFXCtrl").AddComponent<EFXCtrl>();
            Root("p").AddComponent<SpawnPool>().poolName = "p";

            // Orthographic and looking straight down: screen up is world +z.
            var cam = Root("Main Camera");
            cam.tag = "MainCamera";
            // Sits 15 units up, rotated 90 degrees about x to look down. orthographicSize is half
            // the view height, so 12 shows world z from -12 to 12.
            cam.transform.position = new Vector3(0, 15, 0);
            cam.transform.rotation = Quaternion.Euler(90, 0, 0);
            var camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 12;
            cam.AddComponent<CamaraCtrl>();

            // Child 0 holds the health bars, child 1 the names and shoot-down texts.
            var health = Root("CanvasHealth", true);
            Ui("HealthBars", health.transform);
            Ui("Names", health.transform);
            health.AddComponent<CanvasHealth>();

            // The hangar's preview: child 0 is the stand, child 1 the model the menus swap.
            var preview = Root("渲染飞机");
            // At z -100 the preview lies well outside the camera's -12 to 12 view of the play
            // area.
            preview.transform.position = new Vector3(0, 0, -100);
            Child("Stand", preview.transform);
            Child("Model", preview.transform);

            Root("SkySideCloud").AddComponent<AddSkySideCloud>();
            Root("EventSystem").AddComponent<EventSystem>();
            // The canvas gets the Canvas component and MainCanvasCtrl inside Menus. GameCtrl is
            // created after it.
            Menus(Root("Canvas", true).transform);
            Root("GameCtrl").AddComponent<GameCtrl>();

            // Activating each root runs Awake and OnEnable on its active subtree, root by root in
            // the order they were created.
            foreach (var root in roots)
            {
                root.SetActive(true);
            }
        }

        static GameObject Root(string name, bool ui = false)
        {
            // UI roots are created with a RectTransform instead of a plain Transform.
            var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            // Deactivated before any component is added, so no Awake or OnEnable runs until
            // Build's final loop.
            go.SetActive(false);
            roots.Add(go);
            return go;
        }

        static GameObject Child(string name, Transform parent)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>
        /// Active by default. With active false the child stays off even after its root is switched
        /// on.
        /// </summary>
        static GameObject Ui(string name, Transform parent, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        static Text Label(string name, Transform parent, string text = "")
        {
            var label = Ui(name, parent).AddComponent<Text>();
            label.text = text;
            return label;
        }

        static Image Picture(string name, Transform parent, bool active = true)
        {
            return Ui(name, parent, active).AddComponent<Image>();
        }

        /// <summary>
        /// The target graphic is an Image on the same object. An optional label becomes a child
        /// Text named Label, which Show prints as the quoted label.
        /// </summary>
        static Button Btn(string name, Transform parent, string label = null)
        {
            var go = Ui(name, parent);
            var button = go.AddComponent<Button>();
            button.targetGraphic = go.AddComponent<Image>();
            if (label != null)
            {
                Label("Label", go.transform, label);
            }
            return button;
        }

        /// <summary>
        /// Names run prefix plus index from 0: Buttons("Jet", list, 11) gives Jet0 to Jet10.
        /// </summary>
        static Button[] Buttons(string prefix, Transform parent, int count, string label = null)
        {
            var buttons = new Button[count];
            for (int i = 0; i < count; i++)
            {
                buttons[i] = Btn(prefix + i, parent, label);
            }
            return buttons;
        }

        /// <summary>
        /// The object's activity and the group's state both follow shown. A hidden group is
        /// inactive too, so Show skips its subtree until a script activates it.
        /// </summary>
        static CanvasGroup Group(string name, Transform parent, bool shown)
        {
            var group = Ui(name, parent, shown).AddComponent<CanvasGroup>();
            Show(group, shown);
            return group;
        }

        /// <summary>
        /// alpha 0 hides the group for GameHost's Visible, and blocksRaycasts false makes
        /// everything under it untouchable for Touchable.
        /// </summary>
        static void Show(CanvasGroup group, bool shown)
        {
            group.alpha = shown ? 1 : 0;
            group.interactable = shown;
            group.blocksRaycasts = shown;
        }

        /// <summary>
        /// Built with shown true and then hidden with Show. The object stays active with alpha 0
        /// and no raycasts, unlike a group created with shown false.
        /// </summary>
        static CanvasGroup NotEnough(string name, Transform parent, string message)
        {
            var group = Group(name, parent, true);
            Show(group, false);
            var dialog = Ui("Dialog", group.transform);
            Label("Message", dialog.transform, message);
            // The OK button is named Close plus the dialog name, for example
            // CloseNotEnoughDiamonds, and carries CloseNotenoughCanvas.
            Btn("Close" + name, dialog.transform, "OK").gameObject.AddComponent<CloseNotenoughCanvas>();
            return group;
        }

        static void Menus(Transform canvas)
        {
            // Canvas and MainCanvasCtrl sit on the root made by Root("Canvas", true), so they wake
            // when Build activates it.
            canvas.gameObject.AddComponent<Canvas>();
            var main = canvas.gameObject.AddComponent<MainCanvasCtrl>();
            main.miancanvas_bg = Picture("Background", canvas);

            // MainCanvas and InterfaceCanvas start shown. BackToMainCanvas and every panel built
            // by the helpers below start hidden and inactive.
            var menu = Group("MainCanvas", canvas, true);
            main.MainCanvas_cg = menu;
            var mode = Ui("FightMode", menu.transform);
            main.Fights_btn = Btn("Fight", mode.transform, "Fight");
            var timed = Ui("TimeModeCard", menu.transform);
            main.TimeMood_btn = Btn("TimeMode", timed.transform, "Time Mode");
            main.Expect_btn = Btn("Expect", menu.transform, "Save the Pigeons");
            main.Challenge_btn = Btn("Challenge", menu.transform, "Flying King");
            main.Shop_btn = Btn("Shop", menu.transform, "Shop");
            main.ChoosePlane_btn = Btn("ChoosePlane", menu.transform, "Hangar");
            main.ReformPlane_btn = Btn("ReformPlane", menu.transform, "Reform");
            var info = Ui("PlayerInfo", menu.transform);
            // The field is the object Name under PlayerInfo, and its text component is a child
            // Text named Label. GameHost's type command finds it by the ending "Name".
            var input = Ui("Name", info.transform).AddComponent<InputField>();
            input.textComponent = Label("Label", input.transform);
            info.AddComponent<PlayerInformation>().nameinput = input;
            var clouds = Ui("Clouds", menu.transform);
            var cloud = new Image[5];
            // Five cloud images, Cloud0 to Cloud4, filling the array CloudMoveAnimation receives.
            for (int i = 0; i < 5; i++)
            {
                cloud[i] = Picture("Cloud" + i, clouds.transform);
            }
            clouds.AddComponent<CloudMoveAnimation>().cloud = cloud;
            // The two first-run pictures start inactive, and the FirstIn button is switched off
            // after creation.
            main.firstingamepanel = Picture("FirstInPanel", menu.transform, false);
            main.firstingameImage = Picture("FirstInImage", menu.transform, false);
            main.firstingamebtn = Btn("FirstIn", menu.transform, "Tap to play");
            main.firstingamebtn.gameObject.SetActive(false);

            var top = Group("InterfaceCanvas", canvas, true);
            main.InterfaceCanvas_cg = top;
            var wealth = Ui("Wealth", top.transform);
            var money = wealth.AddComponent<MoneyCanvasCtrl>();
            money.money_text = Label("Money", wealth.transform);
            money.diamond_text = Label("Diamonds", wealth.transform);
            // AddWealthbtn[0] sits beside gold and [1] beside diamonds, in creation order.
            main.AddWealthbtn = new[] { Btn("AddGold", wealth.transform, "+"), Btn("AddDiamonds", wealth.transform, "+") };

            main.BacktoMain_cg = Group("BackToMainCanvas", canvas, false);
            main.BacktoMain = Btn("Back", main.BacktoMain_cg.transform, "Back");

            // Each builder returns the panel's CanvasGroup, created hidden and inactive.
            main.ChoosePlane_cg = Hangar(canvas);
            main.ReformPlane_cg = Workshop(canvas);
            main.Shop_cg = Store(canvas);
            main.cgGaming = Gaming(canvas);
            main.cgRevive = Revive(canvas);
            main.cgReward = Reward(canvas);
            main.cgAccount = Account(canvas);
        }

        static CanvasGroup Hangar(Transform canvas)
        {
            var group = Group("ChoosePlaneCanvas", canvas, false);
            var tabs = group.gameObject.AddComponent<ChoosePlaneCanvas>();
            tabs.planebtn = Btn("PlaneTab", group.transform, "Planes");
            tabs.shellbtn = Btn("ShellTab", group.transform, "Shells");
            tabs.trailingbtn = Btn("TrailTab", group.transform, "Trails");
            // The three lists are created shown, then shells and trails are hidden with Show. All
            // three stay active and only PlaneList starts visible.
            var list = Group("PlaneList", group.transform, true);
            tabs.planeShowCanvas = new[] { list };
            tabs.shellShowCanvas = new[] { Group("ShellList", group.transform, true) };
            tabs.trailingShowCanvas = new[] { Group("TrailList", group.transform, true) };
            Show(tabs.shellShowCanvas[0], false);
            Show(tabs.trailingShowCanvas[0], false);

            var hangar = group.gameObject.AddComponent<ChooseAndBuyPlane>();
            // 11 plane buttons, Jet0 to Jet10, one per jet type in GameAssets. The arrays below
            // are sized to match.
            hangar.planebtn = Buttons("Jet", list.transform, 11);
            hangar.priceImage = new GameObject[11];
            hangar.diamondImage = new Image[11];
            hangar.highlightImage = new GameObject[11];
            for (int i = 0; i < 11; i++)
            {
                var jet = hangar.planebtn[i].transform;
                // Reads initProperty[i] for i from 0 to 10, so the loaded config needs at least 11
                // entries. The price becomes the Price label's text.
                var price = plane.config.LoadedConfigData.configData.initProperty[i].price;
                hangar.priceImage[i] = Picture("Price" + i, jet).gameObject;
                Label("Price", hangar.priceImage[i].transform, price);
                hangar.diamondImage[i] = Picture("DiamondIcon", hangar.priceImage[i].transform);
                // The highlight starts inactive; its child text reads yes.
                hangar.highlightImage[i] = Picture("Highlight" + i, jet, false).gameObject;
                Label("Selected", hangar.highlightImage[i].transform, "yes");
            }
            // The attribute images end in Bar, so Show prints their fill as a percentage.
            hangar.planeattributes = new[] { Picture("HealthBar", group.transform), Picture("AttackBar", group.transform), Picture("SpeedBar", group.transform) };
            hangar.diamond_text = Label("DiamondCount", group.transform);
            hangar.startOrbybtn = Btn("BuyOrChoose", group.transform);
            // Btn got no label here; the Label text is added separately so the script holds a
            // reference to it.
            hangar.startOrbyText = Label("Label", hangar.startOrbybtn.transform);
            hangar.notenoughdiamonds = NotEnough("NotEnoughDiamonds", group.transform, "Not enough diamonds");
            return group;
        }

        static CanvasGroup Workshop(Transform canvas)
        {
            var group = Group("ReformPlaneCanvas", canvas, false);
            var tabs = group.gameObject.AddComponent<ReformPlaneCanvas>();
            // Both scripts sit on the same panel, and choosepanel reuses the three tab buttons.
            var reform = group.gameObject.AddComponent<ReformPlane>();
            tabs.planebtn = Btn("PlaneReform", group.transform, "Plane");
            tabs.weaponbtn = Btn("WeaponReform", group.transform, "Weapon");
            tabs.skillbtn = Btn("SkillReform", group.transform, "Skill");
            reform.choosepanel = new[] { tabs.planebtn, tabs.weaponbtn, tabs.skillbtn };
            // Tab returns the On, Stats and Off groups and hands the three stat bars out to
            // ReformPlane.
            tabs.planecg = Tab("Plane", group.transform, out reform.planeattributes);
            tabs.weaponcg = Tab("Weapon", group.transform, out reform.weaponattributes);
            tabs.skillcg = Tab("Skill", group.transform, out reform.skillattributes);
            // skillcg[1] is the SkillStats group, so the three skill texts sit beside its bars.
            var skill = tabs.skillcg[1].transform;
            reform.skillattribute_text = new[] { Label("Skill0", skill), Label("Skill1", skill), Label("Skill2", skill) };
            reform.skillattribute3 = reform.skillattributes[2].gameObject;
            reform.leveltext = Label("Level", group.transform);
            reform.moneyText = Label("MoneyLeft", group.transform);
            reform.reformprograss = Picture("ProgressBar", group.transform);
            reform.needtimeText = Label("NeedTime", group.transform);
            reform.StartOrSpeed = Btn("StartOrSpeed", group.transform);
            reform.startOrspeedupText = Label("Label", reform.StartOrSpeed.transform, "UpGrade");
            // MoneyIcon is a shown, active group holding the needed-money text.
            reform.moneyicon = Group("MoneyIcon", group.transform, true);
            reform.needmoneytext = Label("NeedMoney", reform.moneyicon.transform);
            // The video picture starts inactive.
            reform.videoimage = Picture("Video", group.transform, false).gameObject;
            reform.reform_btnimg = GameAssets.NewSprite("reform");
            reform.speed_btnimg = GameAssets.NewSprite("speedup");
            reform.notEnoughMoneyCanvas = NotEnough("NotEnoughMoney", group.transform, "Not enough money");
            return group;
        }

        // [0] the tab's highlight and [1] its stats show when it is chosen, [2] when it is not.
        static CanvasGroup[] Tab(string name, Transform parent, out Image[] bars)
        {
            // Stats is built first so its bars exist. Tab("Plane") gives PlaneOn, then PlaneStats
            // holding Plane0Bar to Plane2Bar, then PlaneOff.
            var stats = Group(name + "Stats", parent, true);
            bars = new[] { Picture(name + "0Bar", stats.transform), Picture(name + "1Bar", stats.transform), Picture(name + "2Bar", stats.transform) };
            return new[] { Group(name + "On", parent, true), stats, Group(name + "Off", parent, true) };
        }

        static CanvasGroup Store(Transform canvas)
        {
            var group = Group("ShopCanvas", canvas, false);
            var shop = group.gameObject.AddComponent<ShopCanvasCtrl>();
            // The three toggles share one ToggleGroup under Tabs.
            var tabs = Ui("Tabs", group.transform).AddComponent<ToggleGroup>();
            shop.Toggle = new Toggle[3];
            shop.notonchooseImage = new Image[3];
            shop.CommoditiesPanel = new CanvasGroup[3];
            // Tabs are DiamondsTab, GoldTab and FuelTab, with panels DiamondsPacks, GoldPacks and
            // FuelPacks. Each panel is built shown, then hidden with Show, so it stays active.
            string[] names = { "Diamonds", "Gold", "Fuel" };
            for (int i = 0; i < 3; i++)
            {
                var toggle = Ui(names[i] + "Tab", tabs.transform).AddComponent<Toggle>();
                Label("Label", toggle.transform, names[i]);
                shop.notonchooseImage[i] = Picture("NotChosen", toggle.transform);
                toggle.group = tabs;
                shop.Toggle[i] = toggle;
                shop.CommoditiesPanel[i] = Group(names[i] + "Packs", group.transform, true);
                Show(shop.CommoditiesPanel[i], false);
            }
            // Buy scripts go on panels 0 and 1 only; the Fuel panel at index 2 gets none.
            var diamonds = shop.CommoditiesPanel[0].gameObject.AddComponent<BuyDiamonds>();
            // Five buttons each, Diamonds0 to Diamonds4 and Gold0 to Gold4, all labelled Buy.
            diamonds.buydiamondsbtn = Buttons("Diamonds", diamonds.transform, 5, "Buy");
            diamonds.showdiamonds = Label("ShowDiamonds", diamonds.transform);
            var gold = shop.CommoditiesPanel[1].gameObject.AddComponent<BuyGold>();
            gold.buygoldbtn = Buttons("Gold", gold.transform, 5, "Buy");
            gold.showgoldtext = Label("ShowGold", gold.transform);
            return group;
        }

        static CanvasGroup Gaming(Transform canvas)
        {
            var group = Group("GamingCanvas", canvas, false);
            var hud = group.transform;

            // ExpLevel holds the level text, a backing image and ExpBar, which Show prints as a
            // percentage.
            var level = Ui("ExpLevel", hud);
            Label("Level", level.transform);
            Picture("ExpBack", level.transform);
            Picture("ExpBar", level.transform);
            level.AddComponent<LocalExpAndLevel>();

            var rank = Ui("Rank", hud);
            var rows = new List<GameObject>();
            // Rows are numbered from 1: Row1 holds Place1 reading "1", Name1 and Kills1.
            for (int i = 1; i <= 5; i++)
            {
                var row = Ui("Row" + i, rank.transform);
                Label("Place" + i, row.transform, i.ToString());
                Label("Name" + i, row.transform);
                Label("Kills" + i, row.transform);
                rows.Add(row);
            }
            rank.AddComponent<GamingRank>().listRank = rows;

            var skill = Btn("Skill", hud);
            var skillBtn = skill.gameObject.AddComponent<SkillBtn>();
            skillBtn.skillbtn = skill;
            skillBtn.skillImage = Picture("SkillIcon", skill.transform);
            skillBtn.skillMask = Picture("SkillCoolBar", skill.transform);
            // Starts the cooldown bar empty, so Show prints SkillCoolBar=0%.
            skillBtn.skillMask.fillAmount = 0;
            skillBtn.skillCoolTimeText = Label("SkillCoolTime", skill.transform);

            // Click mode shows the fire button, joystick mode the fire joystick.
            var fireMode = Ui("FireMode", hud);
            // Both groups stay active. FireJoy is only hidden with Show, so its joystick can be
            // found but not touched, which push reports as hidden.
            var click = Group("FireClick", fireMode.transform, true);
            var joy = Group("FireJoy", fireMode.transform, true);
            Show(joy, false);
            var modes = fireMode.AddComponent<ChangeFiremodel>();
            modes.click_bt = click;
            modes.joy_bt = joy;
            var fire = Ui("Fire", click.transform);
            fire.AddComponent<Image>();
            fire.AddComponent<EventTrigger>();
            // Fire is an EventTrigger, so hold and release drive it; tap only reaches Buttons and
            // Toggles.
            fire.AddComponent<FireButton>().effectiveimage = Picture("FireEffect", fire.transform);
            // The fire joystick object is named fire and the movement one move.
            var fireStick = Ui("fire", joy.transform);
            fireStick.AddComponent<ETCJoystick>();
            fireStick.AddComponent<Joyattackeffective>().effectiveimage = Picture("JoyEffect", fireStick.transform);
            // Firechange receives the same two groups as ChangeFiremodel.
            var change = Btn("FireChange", hud, "Fire mode");
            var switcher = change.gameObject.AddComponent<Firechange>();
            switcher.firechange = change;
            switcher.click_bt = click;
            switcher.joy_bt = joy;

            var move = Ui("move", hud).AddComponent<ETCJoystick>();
            // Set while the root is still inactive, before the joystick's Awake.
            move.dynamicJoystick = true;
            // FakeMove is a shown group whose FakemoveimageCtrl refers to the move joystick.
            var fake = Group("FakeMove", hud, true);
            fake.gameObject.AddComponent<Image>();
            fake.gameObject.AddComponent<FakemoveimageCtrl>().joystick = move;

            // The picker's panel is shown and hidden through its CanvasGroup only.
            var upgrade = Group("Upgrade", hud, true);
            // Created active and then hidden with Show, and attributeUpgrade points at this same
            // group.
            Show(upgrade, false);
            var picker = upgrade.gameObject.AddComponent<UpGradeInGame>();
            picker.attributeUpgrade = upgrade;
            picker.attributeUpgradeadd = Buttons("Upgrade", upgrade.transform, 5);
            picker.attributeUpgradeText = new Text[5];
            picker.UpGradeImage = new Image[5];
            // Each of Upgrade0 to Upgrade4 gets a child Label text and a child Icon image.
            for (int i = 0; i < 5; i++)
            {
                picker.attributeUpgradeText[i] = Label("Label", picker.attributeUpgradeadd[i].transform);
                picker.UpGradeImage[i] = Picture("Icon", picker.attributeUpgradeadd[i].transform);
            }
            return group;
        }

        static CanvasGroup Revive(Transform canvas)
        {
            var group = Group("ReviveCanvas", canvas, false);
            var revive = group.gameObject.AddComponent<CanvasRevive>();
            revive.heart = Picture("Heart", group.transform).transform;
            revive.CountdownText = Label("Countdown", group.transform);
            revive.skillcooltext = Label("AdCoolTime", group.transform);
            // AdCoolBar ends in Bar, so Show prints its fill as a percentage.
            revive.skillcoolImage = Picture("AdCoolBar", group.transform);
            revive.btnReviveLookAD = Btn("ReviveWatchAd", group.transform, "Revive");
            revive.btnReviveClose = Btn("ReviveClose", group.transform, "No thanks");
            return group;
        }

        static CanvasGroup Reward(Transform canvas)
        {
            var group = Group("RewardCanvas", canvas, false);
            var reward = group.gameObject.AddComponent<CanvasReward>();
            // Three box sprites, box0 to box2. Get and Double are stored as Transforms, not
            // Buttons.
            reward.spBoxs = new[] { GameAssets.NewSprite("box0"), GameAssets.NewSprite("box1"), GameAssets.NewSprite("box2") };
            reward.box = Picture("BoxIcon", group.transform).transform;
            reward.btnGet = Btn("Get", group.transform, "Get").transform;
            reward.btnDouble = Btn("Double", group.transform, "x2").transform;
            return group;
        }

        static CanvasGroup Account(Transform canvas)
        {
            var group = Group("AccountCanvas", canvas, false);
            var account = group.gameObject.AddComponent<CanvasAccount>();
            // Texts for name, rank, money, diamonds and experience, plus Home and Restart buttons.
            account.txtName = Label("Name", group.transform);
            account.txtRank = Label("Rank", group.transform);
            account.txtMoney = Label("Money", group.transform);
            account.txtDiamond = Label("Diamond", group.transform);
            account.txtExp = Label("Exp", group.transform);
            account.btnHome = Btn("Home", group.transform, "Home");
            account.btnRestart = Btn("Restart", group.transform, "Restart");
            return group;
        }
    }
}
