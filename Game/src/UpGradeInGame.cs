/*
 * Runs the level-up choice panel for the local player's plane. OnEnable loads every icon from
 * Resources, fetches the plane and input groups, hooks UpdateUpGradeUI to plane updates and hooks
 * the slot buttons to their handlers. When the local plane has unspent points, UpdateUpGradeUI
 * reads the config row at level minus points. It fills either five weapon slots or up to three
 * random attribute slots, then reveals the panel after 0.3 seconds. A click writes the slot's text
 * into the local input entity's CurrentUpGrade and hides the panel, and the panel is also hidden
 * once points reach zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Entitas;
using System;
using DG.Tweening;

public class UpGradeInGame : MonoBehaviour
{
    /// <summary>
    /// Shown and hidden by setting alpha, blocksRaycasts and interactable together, so a hidden
    /// panel also takes no clicks.
    /// </summary>
    public CanvasGroup attributeUpgrade;    //升级
    /// <summary>
    /// The three slot arrays run in parallel: index i holds one choice's button, its text and its
    /// icon, and five slots are used.
    /// </summary>
    public Button[] attributeUpgradeadd;    //升级按钮
    public Text[] attributeUpgradeText;     //升级文本
    public Image[] UpGradeImage;            //升级背黑图

    private Sprite bulletsprite;            //子弹攻击力图片
    private Sprite healthsprite;            //血量上限
    private Sprite speedsprite;             //飞行速度
    private Sprite attackPowersprite;       //攻击力
    private Sprite attackSpeedsprite;       //攻击速度
    private Sprite attackRangesprite;       //攻击范围
    private Sprite recoversprite;           //血量恢复
    private Sprite bulletSpeedsprite;       //子弹速度
    private Sprite critsprite;              //暴击力

    private Sprite sidesprite;
    private Sprite backsprite;
    private Sprite nonesprite;              //空图
    private IGroup<GameEntity> planes;
    private IGroup<GameEntity> inputs;

    /// <summary>
    /// Indexed by BulletType value, so the load order below must match that enum's order for the
    /// weapon round.
    /// </summary>
    private Sprite[] bullettype = new Sprite[5];

    private void OnEnable()
    {
        bullettype[0] = Resources.Load<Sprite>("missile");
        bullettype[1] = Resources.Load<Sprite>("smallPlane");
        bullettype[2] = Resources.Load<Sprite>("multiBullet");
        bullettype[3] = Resources.Load<Sprite>("laser");
        bullettype[4] = Resources.Load<Sprite>("runningFire");

        bulletsprite = Resources.Load<Sprite>("bullet");
        healthsprite = Resources.Load<Sprite>("health");
        speedsprite = Resources.Load<Sprite>("speed");
        attackPowersprite = Resources.Load<Sprite>("attackPower");
        attackSpeedsprite = Resources.Load<Sprite>("attackSpeed");
        attackRangesprite = Resources.Load<Sprite>("attackRange");
        recoversprite = Resources.Load<Sprite>("recover");
        bulletSpeedsprite = Resources.Load<Sprite>("bulletSpeed");
        critsprite = Resources.Load<Sprite>("crit");
        sidesprite = Resources.Load<Sprite>("side");
        backsprite = Resources.Load<Sprite>("back");
        nonesprite = Resources.Load<Sprite>("空图");
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.UpGradePoints));
        // Input entities carry the ID used to find the local player's entity, which receives the
        // chosen upgrade.
        inputs = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.CurrentUpGrade));
        // Fires when UpGradePoints is replaced on a member plane, remote planes included, so the
        // handler filters on LocalID itself.
        planes.OnEntityUpdated += UpdateUpGradeUI;
        // Slots 3 and 4 are hooked here as well, and Showupgradeinbegin decides one frame later
        // whether they are visible.
        attributeUpgradeadd[0].onClick.AddListener(attributeadd0);
        attributeUpgradeadd[1].onClick.AddListener(attributeadd1);
        attributeUpgradeadd[2].onClick.AddListener(attributeadd2);
        attributeUpgradeadd[3].onClick.AddListener(attributeadd3);
        attributeUpgradeadd[4].onClick.AddListener(attributeadd4);
        StartCoroutine(Showupgradeinbegin());
        GameCtrl.evtGameStart.AddListener(GameStart);
    }

    /// <summary>
    /// Blanking slot 0 makes every later check for "missile" in that slot fail until a weapon round
    /// writes it again.
    /// </summary>
    void GameStart()
    {
        attributeUpgradeText[0].text = string.Empty;
    }

    /// <summary>
    /// Waits one frame, then shows slots 3 and 4 only if slot 0 reads "missile", meaning a weapon
    /// round is on screen. Otherwise those two slots are hidden.
    /// </summary>
    private IEnumerator Showupgradeinbegin()
    {
        yield return null;
        if (attributeUpgradeText[0].text == "missile")
        {
            attributeUpgradeadd[3].gameObject.SetActive(true);
            attributeUpgradeadd[4].gameObject.SetActive(true);
        }
        else
        {
            attributeUpgradeadd[3].gameObject.SetActive(false);
            attributeUpgradeadd[4].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The five click handlers differ only in the slot index they read. Each one scans the input
    /// entities for the one whose ID is the local player's, writes the slot's text into its
    /// CurrentUpGrade and hides the panel.
    /// </summary>
    private void attributeadd4()
    {
        for (int i = 0; i < planes.count; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            {
                inputs.GetEntities()[i].ReplaceCurrentUpGrade(attributeUpgradeText[4].text);
                attributeUpgrade.alpha = 0;
                attributeUpgrade.blocksRaycasts = false;
                attributeUpgrade.interactable = false;
            }
        }
        // After a weapon pick, slots 3 and 4 lose their listeners and are hidden. The listeners
        // come back with the next weapon round.
        if (attributeUpgradeText[0].text == "missile")
        {
            attributeUpgradeadd[3].onClick.RemoveListener(attributeadd3);
            attributeUpgradeadd[4].onClick.RemoveListener(attributeadd4);
            attributeUpgradeadd[3].gameObject.SetActive(false);
            attributeUpgradeadd[4].gameObject.SetActive(false);
        }
        MusicCtrl.instance.ChangeSkin();
    }

    private void attributeadd3()
    {
        for (int i = 0; i < planes.count; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            {
                inputs.GetEntities()[i].ReplaceCurrentUpGrade(attributeUpgradeText[3].text);
                attributeUpgrade.alpha = 0;
                attributeUpgrade.blocksRaycasts = false;
                attributeUpgrade.interactable = false;
            }
        }
        if (attributeUpgradeText[0].text == "missile")
        {
            attributeUpgradeadd[3].onClick.RemoveListener(attributeadd3);
            attributeUpgradeadd[4].onClick.RemoveListener(attributeadd4);
            attributeUpgradeadd[3].gameObject.SetActive(false);
            attributeUpgradeadd[4].gameObject.SetActive(false);
        }
        MusicCtrl.instance.ChangeSkin();
    }

    /// <summary>
    /// Clearing the groups lets the next OnEnable fetch and subscribe again, and the null check
    /// skips the unsubscribe once planes has been cleared.
    /// </summary>
    void OnDisable()
    {
        if (planes != null)
        {
            planes.OnEntityUpdated -= UpdateUpGradeUI;
            planes = null;
            inputs = null;
        }
        attributeUpgradeadd[0].onClick.RemoveListener(attributeadd0);
        attributeUpgradeadd[1].onClick.RemoveListener(attributeadd1);
        attributeUpgradeadd[2].onClick.RemoveListener(attributeadd2);
        attributeUpgradeadd[3].onClick.RemoveListener(attributeadd3);
        attributeUpgradeadd[4].onClick.RemoveListener(attributeadd4);
        GameCtrl.evtGameStart.RemoveListener(GameStart);
    }

    private void attributeadd2()
    {
        for (int i = 0; i < planes.count; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            {
                inputs.GetEntities()[i].ReplaceCurrentUpGrade(attributeUpgradeText[2].text);
                attributeUpgrade.alpha = 0;
                attributeUpgrade.blocksRaycasts = false;
                attributeUpgrade.interactable = false;
            }
        }
        if (attributeUpgradeText[0].text == "missile")
        {
            attributeUpgradeadd[3].onClick.RemoveListener(attributeadd3);
            attributeUpgradeadd[4].onClick.RemoveListener(attributeadd4);
            attributeUpgradeadd[3].gameObject.SetActive(false);
            attributeUpgradeadd[4].gameObject.SetActive(false);
        }
        MusicCtrl.instance.ChangeSkin();
    }

    private void attributeadd1()
    {
        for (int i = 0; i < planes.count; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            {
                inputs.GetEntities()[i].ReplaceCurrentUpGrade(attributeUpgradeText[1].text);
                attributeUpgrade.alpha = 0;
                attributeUpgrade.blocksRaycasts = false;
                attributeUpgrade.interactable = false;
            }
        }
        if (attributeUpgradeText[0].text == "missile")
        {
            attributeUpgradeadd[3].onClick.RemoveListener(attributeadd3);
            attributeUpgradeadd[4].onClick.RemoveListener(attributeadd4);
            attributeUpgradeadd[3].gameObject.SetActive(false);
            attributeUpgradeadd[4].gameObject.SetActive(false);
        }
        MusicCtrl.instance.ChangeSkin();
    }

    private void attributeadd0()
    {
        for (int i = 0; i < planes.count; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            {
                inputs.GetEntities()[i].ReplaceCurrentUpGrade(attributeUpgradeText[0].text);
                attributeUpgrade.alpha = 0;
                attributeUpgrade.blocksRaycasts = false;
                attributeUpgrade.interactable = false;
            }
        }
        if (attributeUpgradeText[0].text == "missile")
        {
            attributeUpgradeadd[3].onClick.RemoveListener(attributeadd3);
            attributeUpgradeadd[4].onClick.RemoveListener(attributeadd4);
            attributeUpgradeadd[3].gameObject.SetActive(false);
            attributeUpgradeadd[4].gameObject.SetActive(false);
        }
        MusicCtrl.instance.ChangeSkin();
    }

    /// <summary>
    /// Runs on any replace inside the planes group but acts only for the local plane. With points
    /// left it fills the slots for the config row and shows the panel, and with none it hides the
    /// panel.
    /// </summary>
    private void UpdateUpGradeUI(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value == GamingData.Instance.LocalID)
        {
            if (entity.upGradePoints.value >= 1)
            {
                // The row counts levels already spent, so attributePoint needs an entry at that
                // index. Example: level 5 with 2 unspent points gives row 3, and with 1 point left
                // it gives row 4.
                int row = entity.level.value - entity.upGradePoints.value;
                if (entity.iD.value == GamingData.Instance.LocalID)
                {
                    // The panel appears 0.3 seconds later, after the slots below have been filled
                    // in this same call.
                    StartCoroutine(ShowUpGrade());
                }

                // A row whose first entry is "missile" is a weapon round. All five slots are shown
                // with the BulletType names and icons, and the rest of the row is ignored.
                if (global::plane.config.LoadedConfigData.configData.attributePoint[row].attributepoints[0] == "missile")
                {
                    // Removing before adding leaves exactly one listener on each button, whether
                    // or not an earlier pick took them off.
                    attributeUpgradeadd[3].onClick.RemoveListener(attributeadd3);
                    attributeUpgradeadd[4].onClick.RemoveListener(attributeadd4);
                    attributeUpgradeadd[3].onClick.AddListener(attributeadd3);
                    attributeUpgradeadd[4].onClick.AddListener(attributeadd4);
                    // All five slots are opened, including slots 3 and 4, which attribute rounds
                    // do not use.
                    for (int i = 0; i < 5; i++)
                    {
                        attributeUpgradeadd[i].gameObject.SetActive(true);
                        // Slot text is the enum name for value i, and that text is what a click
                        // later writes into CurrentUpGrade.
                        attributeUpgradeText[i].text = Enum.GetName(typeof(EnumType.BulletType), i);
                        UpGradeImage[i].sprite = bullettype[i];
                    }
                }
                else
                {
                    // Candidates are the row's names the plane may still take: "back" and "side"
                    // while it owns fewer than 1, and all others while it owns fewer than 3.
                    // Example: speed owned twice stays in, and speed owned three times drops out.
                    int poolcount = global::plane.config.LoadedConfigData.configData.attributePoint[row].attributepoints.Count;
                    List<string> candidates = new List<string>();
                    for (int j = 0; j < poolcount; j++)
                    {
                        string typename = global::plane.config.LoadedConfigData.configData.attributePoint[row].attributepoints[j];
                        if (typename == "back" || typename == "side")
                        {
                            if (entity.haveUpGrade.value[typename] < 1)
                            {
                                candidates.Add(typename);
                            }
                            continue;
                        }
                        if (entity.haveUpGrade.value[typename] < 3)
                        {
                            candidates.Add(typename);
                        }
                    }
                    // Fills slots 0 to 2 from the candidates, removing each pick, so a name
                    // appears once unless the row lists it twice. With only two candidates, slots
                    // 0 and 1 are filled and slot 2 is blanked and hidden. Slots 3 and 4 are not
                    // touched here.
                    for (int i = 0; i < 3; i++)
                    {
                        if (candidates.Count > 0)
                        {
                            // The int overload of Range excludes the upper bound, so pick is
                            // always a valid index.
                            int pick = UnityEngine.Random.Range(0, candidates.Count);
                            switch (candidates[pick])
                            {
                                case "bullet"://攻击力
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = bulletsprite;
                                    break;
                                case "health"://血量
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = healthsprite;
                                    break;
                                case "speed"://飞机速度
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = speedsprite;
                                    break;
                                case "attackPower"://攻击力
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = attackPowersprite;
                                    break;
                                case "attackSpeed"://攻击速度
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = attackSpeedsprite;
                                    break;
                                case "attackRange"://攻击范围
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = attackRangesprite;
                                    break;
                                case "recover": //恢复速度
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = recoversprite;
                                    break;
                                case "bulletSpeed"://子弹速度
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = bulletSpeedsprite;
                                    break;
                                case "crit"://暴击概率
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = critsprite;
                                    break;
                                case "side":
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = sidesprite;
                                    break;
                                case "back":
                                    attributeUpgradeText[i].text = candidates[pick];
                                    UpGradeImage[i].sprite = backsprite;
                                    break;
                                // A name without its own case still fills the text but keeps the
                                // slot's previous icon.
                                default:
                                    attributeUpgradeText[i].text = candidates[pick];
                                    break;
                            }
                            // Reopens a slot that an earlier short round hid.
                            if (!attributeUpgradeadd[i].gameObject.activeSelf)
                            {
                                attributeUpgradeadd[i].gameObject.SetActive(true);
                            }
                            candidates.RemoveAt(pick);
                        }
                        else
                        {
                            attributeUpgradeText[i].text = string.Empty;
                            UpGradeImage[i].sprite = nonesprite;
                            attributeUpgradeadd[i].gameObject.SetActive(false);
                        }
                    }
                    candidates.Clear();
                }
            }
            // No fill happens at 0, so the slots keep their last contents while hidden.
            if (entity.upGradePoints.value == 0)
            {
                attributeUpgrade.alpha = 0;
                attributeUpgrade.blocksRaycasts = false;
                attributeUpgrade.interactable = false;
            }
        }
    }

    /// <summary>
    /// Delayed reveal that sets the same three CanvasGroup fields the hide paths clear.
    /// </summary>
    private IEnumerator ShowUpGrade()
    {
        yield return new WaitForSeconds(0.3f);
        attributeUpgrade.alpha = 1;
        attributeUpgrade.blocksRaycasts = true;
        attributeUpgrade.interactable = true;
    }
}
