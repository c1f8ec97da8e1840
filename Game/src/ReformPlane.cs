/*
 * Drives a per-plane upgrade screen with three tracks (plane, weapon, skill), each with a level
 * from 0 to 10 stored in PlayerPrefs under keys that end with the in-use jet id. Pressing the main
 * button either pays the next level's configured price and stores the start time and track, or,
 * while an upgrade runs, offers a rewarded video that zeroes the remaining time once per level.
 * BeginTime checks elapsed wall-clock time against the configured duration once a second, raises
 * the level when it is reached, clears the timer keys and redraws the shown tab. ReformPlaneCanvas
 * only switches the visibility of the three tabs' panels.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Collections;

public class ReformPlane : MonoBehaviour
{
    /// <summary>
    /// Third skill bar; the flash skill (kind 1) has only two attributes, so this bar is hidden for
    /// it.
    /// </summary>
    public GameObject skillattribute3;

    public Image[] skillattributes;
    public Text[] skillattribute_text;

    public Image[] planeattributes;
    public Image[] weaponattributes;
    public Button StartOrSpeed;
    public CanvasGroup moneyicon;
    public Text startOrspeedupText;
    public Text needmoneytext;
    public Text moneyText;
    public Text leveltext;
    public GameObject videoimage;
    public Image reformprograss;

    /// <summary>
    /// Price of the next level of the tab last drawn by a Show method; 0 once that track is at 10.
    /// ReformStartOrSpeedUp charges this value.
    /// </summary>
    private int needmoney;
    private int planetype;
    private int planelevel;
    private int weaponlevel;
    private int skilllevel;
    /// <summary>
    /// Seconds the running upgrade needs, set by BeginTime; the Accelerate callbacks set it to 0 so
    /// the next one-second tick completes the upgrade.
    /// </summary>
    private int needtime;
    /// <summary>
    /// True while an upgrade timer runs. It chooses between the buy and speed-up button faces and
    /// keeps BeginTime's loop going.
    /// </summary>
    private bool startReform = false;
    /// <summary>
    /// Skill kind read from config for the current plane: 0 speed-up, 1 flash, 2 shield; stays -1
    /// until the skill tab is drawn.
    /// </summary>
    private int SkillType = -1;



    public Button[] choosepanel;

    /// <summary>
    /// Tab on screen: 1 plane, 2 weapon, 3 skill. The REFORM_TYPE pref is separate and records
    /// which track the running upgrade belongs to.
    /// </summary>
    private int ReformType;
    private float[] skillattribute = new float[3];

    /// <summary>
    /// Preview root found by name in OnEnable; its child at index 1 is the displayed model that
    /// level thresholds replace.
    /// </summary>
    [SerializeField]
    GameObject showplane;

    public CanvasGroup notEnoughMoneyCanvas;

    public Text needtimeText;

    public Sprite reform_btnimg;

    public Sprite speed_btnimg;


    private void OnEnable()
    {
        // Looked up by scene name on each enable, since this field is overwritten here whatever
        // the inspector set.
        showplane = GameObject.Find("渲染飞机");
        ReformType = 1;
        choosepanel[0].onClick.AddListener(InPlane);
        choosepanel[1].onClick.AddListener(InWeapon);
        choosepanel[2].onClick.AddListener(InSkill);
        planetype = PlayerPrefs.GetInt(PrefsString.IN_USE_JET);
        planelevel = PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_LEVEL + planetype.ToString(), 0);

        // Levels 3 to 9 show the "_2" prefab and level 10 the "_3" one; levels 0 to 2 keep the
        // existing child. The copy loses its PlaneMonoScript and EntityLink so it is only a
        // display model.
        if (planelevel > 2 && planelevel < 10)
        {
            GameObject prefab = Resources.Load<GameObject>("JET_" + planetype.ToString() + "_2");
            Destroy(showplane.transform.GetChild(1).gameObject);
            GameObject model = Instantiate(prefab, showplane.transform.position, showplane.transform.rotation, showplane.transform);
            Destroy(model.GetComponent<PlaneMonoScript>());
            Destroy(model.GetComponent<EntityLink>());
            model.GetComponentInChildren<ParticleSystem>().Play();
        }
        else if (planelevel == 10)
        {
            GameObject prefab = Resources.Load<GameObject>("JET_" + planetype.ToString() + "_3");
            Destroy(showplane.transform.GetChild(1).gameObject);
            GameObject model = Instantiate(prefab, showplane.transform.position, showplane.transform.rotation, showplane.transform);
            Destroy(model.GetComponent<PlaneMonoScript>());
            Destroy(model.GetComponent<EntityLink>());
            model.GetComponentInChildren<ParticleSystem>().Play();
        }
        // A stored REFORM_TIME key means an upgrade was started earlier; the timer resumes from
        // the stored start ticks, so time spent away from the screen counts toward it.
        if (!PlayerPrefs.HasKey(PrefsString.REFORM_TIME + planetype.ToString()))
        {
            StartOrSpeed.transform.GetComponent<Image>().sprite = reform_btnimg;
            startReform = false;
            needtimeText.text = "00:00";
        }
        else
        {
            StartOrSpeed.transform.GetComponent<Image>().sprite = speed_btnimg;
            startReform = true;
            StartCoroutine(BeginTime());
        }
        // Drawn after startReform is set so the button shows the matching buy or speed-up face.
        ShowPlaneAttributes();
        // Added on each enable; OnDisable removes it, together with every other runtime listener
        // on this button.
        StartOrSpeed.onClick.AddListener(ReformStartOrSpeedUp);



        // The not-enough-money popup starts hidden and cannot block clicks until a failed purchase
        // shows it.
        notEnoughMoneyCanvas.alpha = 0;
        notEnoughMoneyCanvas.blocksRaycasts = false;
        notEnoughMoneyCanvas.interactable = false;
    }
    /// <summary>
    /// Each tab handler sets ReformType, which decides whose level ReformStartOrSpeedUp checks, and
    /// redraws so needmoney holds that tab's price.
    /// </summary>
    void InSkill()
    {
        ReformType = 3;
        ShowSkillAttributes();
    }
    void InWeapon()
    {
        ReformType = 2;
        ShowWeaponAttributes();
    }
    void InPlane()
    {
        ReformType = 1;
        ShowPlaneAttributes();
    }

    /// <summary>
    /// Shared by ReformStartOrSpeedUp and BeginTime; each overwrites it for its own track before
    /// reading it.
    /// </summary>
    private bool islevelfull = false;
    void ReformStartOrSpeedUp()
    {

        // A click on a tab whose track is already at level 10 does nothing at all, not even the
        // click sound.
        switch (ReformType)
        {
            case 1:
                if (PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_LEVEL + planetype.ToString()) == 10)
                {
                    islevelfull = true;
                }
                else
                {
                    islevelfull = false;
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt(PrefsString.REFORM_WEAPON_LEVEL + planetype.ToString()) == 10)
                {
                    islevelfull = true;
                }
                else
                {
                    islevelfull = false;
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + planetype.ToString()) == 10)
                {
                    islevelfull = true;
                }
                else
                {
                    islevelfull = false;
                }
                break;
        }



        if (!islevelfull)
        {
            MusicCtrl.instance.ButtonClick();
            // Buy path: charges the price the last Show call computed, e.g. 500 money with
            // needmoney 300 leaves 200. The start time is saved as a tick string and the track as
            // ReformType, then the timer starts.
            if (!startReform)
            {
                int money = PlayerPrefs.GetInt(PrefsString.MONEY);
                if (money >= needmoney)
                {
                    money -= needmoney;
                    moneyText.text = money.ToString();
                    PlayerPrefs.SetInt(PrefsString.MONEY, money);
                    // Ticks are stored as a string because PlayerPrefs has no 64-bit integer type;
                    // BeginTime parses them back with long.Parse.
                    PlayerPrefs.SetString(PrefsString.REFORM_TIME + planetype.ToString(), DateTime.Now.Ticks.ToString());
                    PlayerPrefs.SetInt(PrefsString.REFORM_TYPE + planetype.ToString(), ReformType);
                    moneyicon.alpha = 0;
                    startOrspeedupText.text = "SpeedUp";
                    videoimage.SetActive(true);
                    startReform = true;
                    StartCoroutine(BeginTime());
                    StartOrSpeed.transform.GetComponent<Image>().sprite = speed_btnimg;
                }
                else
                {
                    // When money is short nothing is charged or stored; the popup is shown and
                    // made clickable.
                    notEnoughMoneyCanvas.alpha = 1;
                    notEnoughMoneyCanvas.blocksRaycasts = true;
                    notEnoughMoneyCanvas.interactable = true;
                }
            }
            else //加速
            {
                // Speed-up path uses the stored track, not the tab on screen, so the video speeds
                // up whatever is running. A per-level flag allows one speed-up per level; once it
                // is 1 the click does nothing.
                int type = PlayerPrefs.GetInt(PrefsString.REFORM_TYPE + planetype.ToString(), 0);
                switch (type)
                {
                    case 1:
                        if (PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_SPEED_UP + planetype.ToString() + planelevel.ToString(), 0) == 0)
                        {
                            MusicCtrl.instance.StopAudioSource();
                            // Game audio stops before the video; each Accelerate callback restarts
                            // it whatever the outcome.
                            AdMgr.Instance.ShowRewardVideoAd(Accelerate1);
                        }
                        break;
                    case 2:
                        if (PlayerPrefs.GetInt(PrefsString.REFORM_WEAPON_SPEED_UP + planetype.ToString() + weaponlevel.ToString(), 0) == 0)
                        {
                            MusicCtrl.instance.StopAudioSource();
                            AdMgr.Instance.ShowRewardVideoAd(Accelerate2);
                        }
                        break;
                    case 3:
                        if (PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_SPEED_UP + planetype.ToString() + skilllevel.ToString(), 0) == 0)
                        {
                            MusicCtrl.instance.StopAudioSource();
                            AdMgr.Instance.ShowRewardVideoAd(Accelerate3);
                        }
                        break;
                    default:
                        Debug.LogError("加速失败");
                        break;
                }
            }
        }
    }

    /// <summary>
    /// When the reward is granted, needtime becomes 0 so BeginTime's next tick finishes the
    /// upgrade. The flag is saved so a BeginTime restarted later also zeroes the time for this
    /// level. A false result only resumes the audio.
    /// </summary>
    private void Accelerate3(bool obj)
    {
        if (obj)
        {
            Debug.LogError("加速啦");
            needtime -= needtime; //直接完成了
            PlayerPrefs.SetInt(PrefsString.REFORM_SKILL_SPEED_UP + planetype.ToString() + skilllevel.ToString(), 1);
        }
        MusicCtrl.instance.StartAudioSource();
    }

    private void Accelerate2(bool obj)
    {
        if (obj)
        {
            Debug.LogError("加速啦");
            needtime -= needtime; //直接完成了
            PlayerPrefs.SetInt(PrefsString.REFORM_WEAPON_SPEED_UP + planetype.ToString() + weaponlevel.ToString(), 1);
        }
        MusicCtrl.instance.StartAudioSource();
    }

    private void Accelerate1(bool obj)
    {
        if (obj)
        {
            Debug.LogError("加速啦");
            needtime -= needtime; //直接完成了
            PlayerPrefs.SetInt(PrefsString.REFORM_PLANE_SPEED_UP + planetype.ToString() + planelevel.ToString(), 1);
        }
        MusicCtrl.instance.StartAudioSource();
    }

    /// <summary>
    /// Undoes the listeners added in OnEnable so re-enabling does not stack duplicate handlers.
    /// </summary>
    private void OnDisable()
    {
        StartOrSpeed.onClick.RemoveAllListeners();
        choosepanel[0].onClick.RemoveListener(InPlane);
        choosepanel[1].onClick.RemoveListener(InWeapon);
        choosepanel[2].onClick.RemoveListener(InSkill);
    }
    /// <summary>
    /// Rereads the level from PlayerPrefs each time. The price comes from the config entry for the
    /// target level, e.g. level 3 reads reformPlane[4]. Each bar is filled to level/10, so level 4
    /// gives 0.4.
    /// </summary>
    void ShowPlaneAttributes()
    {
        planelevel = PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_LEVEL + planetype.ToString(), 0);
        if (planelevel < 10)
        {
            needmoney = int.Parse(plane.config.LoadedConfigData.configData.reformPlane[planelevel + 1].money);
        }
        else
        {
            needmoney = 0;
        }

        planeattributes[0].fillAmount = planelevel / (float)10;
        planeattributes[1].fillAmount = planelevel / (float)10;
        planeattributes[2].fillAmount = planelevel / (float)10;
        leveltext.text = "Lv." + planelevel;

        // Buy face: shows the price and empties the progress bar. The speed-up face below leaves
        // the bar for BeginTime to fill.
        if (!startReform)
        {

            //显示购买
            moneyicon.alpha = 1;
            reformprograss.fillAmount = 0;
            needmoneytext.text = needmoney.ToString();
            startOrspeedupText.text = "UpGrade ";
            videoimage.SetActive(false);
            StartOrSpeed.transform.GetComponent<Image>().sprite = reform_btnimg;
        }

        if (startReform)
        {
            //显示加速
            moneyicon.alpha = 0;
            startOrspeedupText.text = "SpeedUp";
            StartOrSpeed.transform.GetComponent<Image>().sprite = speed_btnimg;
            videoimage.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow as ShowPlaneAttributes, using the weapon level and the reformWeapon price table.
    /// </summary>
    void ShowWeaponAttributes()
    {
        weaponlevel = PlayerPrefs.GetInt(PrefsString.REFORM_WEAPON_LEVEL + planetype.ToString(), 0);
        if (weaponlevel < 10)
        {
            needmoney = int.Parse(plane.config.LoadedConfigData.configData.reformWeapon[weaponlevel + 1].money);
        }
        else
        {
            needmoney = 0;
        }
        weaponattributes[0].fillAmount = weaponlevel / (float)10;
        weaponattributes[1].fillAmount = weaponlevel / (float)10;
        weaponattributes[2].fillAmount = weaponlevel / (float)10;
        leveltext.text = "Lv." + weaponlevel;


        if (!startReform)
        {
            //显示购买
            moneyicon.alpha = 1;
            reformprograss.fillAmount = 0;
            needmoneytext.text = needmoney.ToString();
            startOrspeedupText.text = "UpGrade ";
            StartOrSpeed.transform.GetComponent<Image>().sprite = reform_btnimg;

            videoimage.SetActive(false);
        }

        if (startReform)
        {
            //显示加速
            moneyicon.alpha = 0;
            startOrspeedupText.text = "SpeedUp";
            StartOrSpeed.transform.GetComponent<Image>().sprite = speed_btnimg;
            videoimage.SetActive(true);
        }
    }
    /// <summary>
    /// The plane's skill kind from initProperty picks the price table and labels. Kinds 0 and 2 use
    /// three bars, and kind 1 uses two, hiding the third. Any other kind leaves needmoney and the
    /// labels from the tab drawn before.
    /// </summary>
    void ShowSkillAttributes()
    {
        skilllevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + planetype.ToString(), 0);
        SkillType = int.Parse(plane.config.LoadedConfigData.configData.initProperty[planetype].skill);
        switch (SkillType)
        {

            case 0:
                skillattribute3.SetActive(true);
                if (skilllevel < 10)
                {
                    needmoney = int.Parse(plane.config.LoadedConfigData.configData.skillSpeedUps[skilllevel + 1].money);
                }
                else
                {
                    needmoney = 0;
                }
                skillattributes[0].fillAmount = skilllevel / (float)10;
                skillattributes[1].fillAmount = skilllevel / (float)10;
                skillattributes[2].fillAmount = skilllevel / (float)10;
                skillattribute_text[0].text = "+Speed";
                skillattribute_text[1].text = "CD";
                skillattribute_text[2].text = "LastTime";
                break;
            case 1:
                if (skilllevel < 10)
                {
                    needmoney = int.Parse(plane.config.LoadedConfigData.configData.skillFlash[skilllevel + 1].money);
                }
                else
                {
                    needmoney = 0;
                }
                skillattributes[0].fillAmount = skilllevel / (float)10;
                skillattributes[1].fillAmount = skilllevel / (float)10;
                skillattribute3.SetActive(false);
                skillattribute_text[0].text = "Distance";
                skillattribute_text[1].text = "CD";
                skillattribute_text[2].text = string.Empty;
                break;
            case 2:
                skillattribute3.SetActive(true);
                if (skilllevel < 10)
                {
                    needmoney = int.Parse(plane.config.LoadedConfigData.configData.skillShield[skilllevel + 1].money);
                }
                else
                {
                    needmoney = 0;
                }
                skillattributes[0].fillAmount = skilllevel / (float)10;
                skillattributes[1].fillAmount = skilllevel / (float)10;
                skillattributes[2].fillAmount = skilllevel / (float)10;
                skillattribute_text[0].text = "DEF";
                skillattribute_text[1].text = "CD";
                skillattribute_text[2].text = "LastTime";
                break;
        }
        leveltext.text = "Lv." + skilllevel;

        if (!startReform)
        {
            //显示购买
            moneyicon.alpha = 1;
            reformprograss.fillAmount = 0;
            needmoneytext.text = needmoney.ToString();
            startOrspeedupText.text = "UpGrade ";
            StartOrSpeed.transform.GetComponent<Image>().sprite = reform_btnimg;
            videoimage.SetActive(false);
        }

        if (startReform)
        {
            //显示加速
            moneyicon.alpha = 0;
            startOrspeedupText.text = "SpeedUp";
            StartOrSpeed.transform.GetComponent<Image>().sprite = speed_btnimg;
            videoimage.SetActive(true);
        }
    }
    /// <summary>
    /// Reads the start ticks and track from PlayerPrefs. Weapon and skill levels are reread here,
    /// but the plane level comes from the field set in OnEnable or ShowPlaneAttributes. The
    /// duration in seconds is the config time for level + 1; at level 10 it is 1000 and islevelfull
    /// blocks the loop. A saved speed-up flag for that level turns it into 0.
    /// </summary>
    IEnumerator BeginTime()
    {
        long reformtime = long.Parse(PlayerPrefs.GetString(PrefsString.REFORM_TIME + planetype.ToString()));
        int reformtype = PlayerPrefs.GetInt(PrefsString.REFORM_TYPE + planetype.ToString(), 0);

        weaponlevel = PlayerPrefs.GetInt(PrefsString.REFORM_WEAPON_LEVEL + planetype);
        skilllevel = PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_LEVEL + planetype);
        switch (reformtype)
        {
            case 1:
                if (planelevel < 10)
                {
                    needtime = int.Parse(plane.config.LoadedConfigData.configData.reformPlane[planelevel + 1].time);
                    islevelfull = false;
                }
                else
                {
                    needtime = 1000;
                    islevelfull = true;
                }
                if (PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_SPEED_UP + planetype.ToString() + planelevel.ToString(), 0) == 1)
                {
                    needtime -= needtime;
                }
                break;
            case 2:
                if (weaponlevel < 10)
                {
                    needtime = int.Parse(plane.config.LoadedConfigData.configData.reformWeapon[weaponlevel + 1].time);
                    islevelfull = false;
                }
                else
                {
                    needtime = 1000;
                    islevelfull = true;
                }
                if (PlayerPrefs.GetInt(PrefsString.REFORM_WEAPON_SPEED_UP + planetype.ToString() + weaponlevel.ToString(), 0) == 1)
                {
                    needtime -= needtime;
                }
                break;
            case 3:
                if (skilllevel < 10)
                {
                    // The plane's skill kind picks the table, as for the price: 0 speed-up, 1 flash,
                    // 2 shield.
                    switch (int.Parse(plane.config.LoadedConfigData.configData.initProperty[planetype].skill))
                    {
                        case 1:
                            needtime = int.Parse(plane.config.LoadedConfigData.configData.skillFlash[skilllevel + 1].time);
                            break;
                        case 2:
                            needtime = int.Parse(plane.config.LoadedConfigData.configData.skillShield[skilllevel + 1].time);
                            break;
                        default:
                            needtime = int.Parse(plane.config.LoadedConfigData.configData.skillSpeedUps[skilllevel + 1].time);
                            break;
                    }
                    islevelfull = false;
                }
                else
                {
                    needtime = 1000;
                    islevelfull = true;
                }
                if (PlayerPrefs.GetInt(PrefsString.REFORM_SKILL_SPEED_UP + planetype.ToString() + skilllevel.ToString(), 0) == 1)
                {
                    needtime -= needtime;
                }
                break;
            default:
                Debug.LogError("改造时间有问题");
                break;
        }
        // Track 0 means no upgrade is stored, so the coroutine ends without looping.
        if (reformtype == 0)
        {
            Debug.LogError("没有任何改造");
        }
        else if (!islevelfull)
        {
            // Elapsed time is measured against the stored start ticks with DateTime.Now rather
            // than counted, so a restart after closing the app resumes correctly. The loop ends
            // when completion clears startReform.
            while (startReform)
            {
                yield return new WaitForSeconds(1);
                TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - reformtime);
                UInt64 prograsstime = (UInt64)ts.TotalSeconds;
                // For example, needtime 120 and a start 130 seconds ago gives 130 >= 120, so the
                // upgrade completes; with needtime 0 the first tick always completes it.
                if ((int)prograsstime >= needtime)
                {
                    MusicCtrl.instance.ReformSuccess();
                    needtimeText.text = "00:00";
                    reformprograss.fillAmount = 0;
                    startReform = false;
                    switch (reformtype)
                    {
                        case 1:
                            // The new level is the level read at start plus one. Going from 2 to 3
                            // and from 9 to 10 swaps the preview model, matching the thresholds
                            // OnEnable uses.
                            PlayerPrefs.SetInt(PrefsString.REFORM_PLANE_LEVEL + planetype.ToString(), planelevel + 1);
                            if (planelevel == 2)
                            {
                                GameObject prefab = Resources.Load<GameObject>("JET_" + planetype.ToString() + "_2");
                                Destroy(showplane.transform.GetChild(1).gameObject);
                                GameObject model = Instantiate(prefab, showplane.transform.position, showplane.transform.rotation, showplane.transform);
                                Destroy(model.GetComponent<PlaneMonoScript>());
                                Destroy(model.GetComponent<EntityLink>());
                                model.GetComponentInChildren<ParticleSystem>().Play();
                            }
                            if (planelevel == 9)
                            {
                                GameObject prefab = Resources.Load<GameObject>("JET_" + planetype.ToString() + "_3");
                                Destroy(showplane.transform.GetChild(1).gameObject);
                                GameObject model = Instantiate(prefab, showplane.transform.position, showplane.transform.rotation, showplane.transform);
                                Destroy(model.GetComponent<PlaneMonoScript>());
                                Destroy(model.GetComponent<EntityLink>());
                                model.GetComponentInChildren<ParticleSystem>().Play();
                            }
                            break;
                        case 2:
                            PlayerPrefs.SetInt(PrefsString.REFORM_WEAPON_LEVEL + planetype.ToString(), weaponlevel + 1);
                            break;
                        case 3:
                            PlayerPrefs.SetInt(PrefsString.REFORM_SKILL_LEVEL + planetype.ToString(), skilllevel + 1);
                            break;
                        default:
                            Debug.LogError("改造有问题");
                            break;
                    }
                    // The tab on screen is redrawn whichever track finished, so it leaves the
                    // SpeedUp face; other tabs reread their level from PlayerPrefs when selected.
                    if (ReformType == 1) ShowPlaneAttributes();
                    else if (ReformType == 2) ShowWeaponAttributes();
                    else if (ReformType == 3) ShowSkillAttributes();
                    // Deleting the start key and zeroing the track marks that no upgrade is
                    // running, so the next OnEnable shows the buy face.
                    PlayerPrefs.DeleteKey(PrefsString.REFORM_TIME + planetype.ToString());
                    PlayerPrefs.SetInt(PrefsString.REFORM_TYPE + planetype.ToString(), 0);
                }
                else
                {
                    // Example: needtime 150 and 45 seconds elapsed fill the bar to 0.3 and leave
                    // 105 seconds, shown as "01:45".
                    reformprograss.fillAmount = (float)prograsstime / needtime;
                    int min = (needtime - (int)prograsstime) / 60;
                    int sec = (needtime - (int)prograsstime) % 60;
                    needtimeText.text = min.ToString().PadLeft(2, '0') + ":" + sec.ToString().PadLeft(2, '0');
                }
            }
        }
    }
}

/// <summary>
/// Shows one of three tabs by alpha only. In each group, entries 0 and 1 are visible when their tab
/// is chosen and entry 2 when it is not. Raycast and interactable settings are left alone.
/// </summary>
public class ReformPlaneCanvas : MonoBehaviour
{
    public Button planebtn;
    public CanvasGroup[] planecg;

    public Button weaponbtn;
    public CanvasGroup[] weaponcg;

    public Button skillbtn;
    public CanvasGroup[] skillcg;

    private void OnEnable()
    {
        planebtn.onClick.AddListener(InPlane);
        weaponbtn.onClick.AddListener(InWeapon);
        skillbtn.onClick.AddListener(InSkill);
        // Invoking the click runs every listener on planebtn, so the plane tab is selected on each
        // enable and the ChangeSkin sound plays.
        planebtn.onClick.Invoke();
    }

    private void OnDisable()
    {
        planebtn.onClick.RemoveListener(InPlane);
        weaponbtn.onClick.RemoveListener(InWeapon);
        skillbtn.onClick.RemoveListener(InSkill);
    }

    void InSkill()
    {
        MusicCtrl.instance.ChangeSkin();
        planecg[0].alpha = 0;
        planecg[1].alpha = 0;
        planecg[2].alpha = 1;

        weaponcg[0].alpha = 0;
        weaponcg[1].alpha = 0;
        weaponcg[2].alpha = 1;

        skillcg[0].alpha = 1;
        skillcg[1].alpha = 1;
        skillcg[2].alpha = 0;

    }
    void InWeapon()
    {
        MusicCtrl.instance.ChangeSkin();
        planecg[0].alpha = 0;
        planecg[1].alpha = 0;
        planecg[2].alpha = 1;

        weaponcg[0].alpha = 1;
        weaponcg[1].alpha = 1;
        weaponcg[2].alpha = 0;

        skillcg[0].alpha = 0;
        skillcg[1].alpha = 0;
        skillcg[2].alpha = 1;
    }
    void InPlane()
    {
        MusicCtrl.instance.ChangeSkin();
        planecg[0].alpha = 1;
        planecg[1].alpha = 1;
        planecg[2].alpha = 0;

        weaponcg[0].alpha = 0;
        weaponcg[1].alpha = 0;
        weaponcg[2].alpha = 1;

        skillcg[0].alpha = 0;
        skillcg[1].alpha = 0;
        skillcg[2].alpha = 1;
    }
}
