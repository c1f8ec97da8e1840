/*
 * Drives one plane's health bar: it follows the plane on screen, fills by health and shows a rank
 * icon for the top three planes by kills. Awake subscribes to three groups, so the panel listens
 * as soon as CanvasHealth instantiates it, but it is bound to a plane only once SetEntity stores
 * the plane's ID. Every handler compares against that ID. Rank is recomputed from all planes with
 * KillNum whenever one joins that group, and OnDestroy drops the subscriptions.
 */
using Entitas;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示平面血量
/// </summary>
public class PanelHealth : MonoBehaviour
{
    public Sprite spHealthColor;
    public Image slider;
    public Image imgRank;  //排名
    public List<Sprite> listRankSprites;   //排名图片


    RectTransform rt;
    /// <summary>
    /// Stays 0 until SetEntity runs; position and health events are matched against it to ignore
    /// other planes.
    /// </summary>
    public int ID;
    private IGroup<GameEntity> planePos;
    private IGroup<GameEntity> planeHealths;
    private IGroup<GameEntity> planeKill;
    private List<GameEntity> temps;//进行排序的玩家实体
    private List<GameEntity> planeEntities;

    // Use this for initialization
    void Awake()
    {
        temps = new List<GameEntity>();
        planeEntities = new List<GameEntity>();

        rt = GetComponent<RectTransform>();
        planePos = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.Position, GameMatcher.ID));
        planePos.OnEntityUpdated += UpdatePos;

        planeHealths = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.CurrentHealth, GameMatcher.TotalHealth, GameMatcher.ID));
        planeHealths.OnEntityUpdated += UpdateHealth;

        planeKill = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.KillNum));
        // Only additions to the group trigger ranking, so a KillNum replaced on a plane already in
        // the group doesn't refresh the icons here.
        planeKill.OnEntityAdded += AddRank;
        planeKill.OnEntityAdded += UpdateRank;
    }

    public void SetEntity(GameEntity e)
    {
        ID = e.iD.value;

        if (e.iD.value != GamingData.Instance.LocalID)
        {
            // Other planes' bars get spHealthColor, while the local plane keeps the slider's own
            // sprite.
            slider.sprite = spHealthColor;
        }
    }

    void OnDestroy()
    {
        planePos.OnEntityUpdated -= UpdatePos;
        planeHealths.OnEntityUpdated -= UpdateHealth;
        planeKill.OnEntityAdded -= AddRank;
        planeKill.OnEntityAdded -= UpdateRank;
        planeKill.OnEntityAdded -= RemoveRank;
    }




    private void UpdatePos(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value != ID)
            return;

        // 由于飞机的锚点不是在中心点，所以，设置血条位置，要向上偏移一定的距离
        Vector3 point = Camera.main.WorldToScreenPoint(entity.position.value);
        // The screen point is shifted so the screen centre becomes 0,0 and then raised by 80
        // units; on a 1920 by 1080 screen, a plane at the screen centre lands at 0, 80.
        rt.anchoredPosition3D = new Vector3(point.x - Screen.width / 2, point.y - Screen.height / 2 + 80, point.z);
    }

    private void UpdateHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value != ID)
            return;

        slider.fillAmount = entity.currentHealth.value / entity.totalHealth.value;
    }

    private void UpdateRank(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        UpdateGroup(group);
    }

    private void AddRank(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        UpdateGroup(group);
    }
    private void RemoveRank(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        UpdateGroup(group);
    }

    private void UpdateGroup(IGroup<GameEntity> group)
    {
        temps.Clear();
        for (int i = 0; i < group.GetEntities().Length; i++)
        {
            temps.Add(group.GetEntities()[i]);
            if (group.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            {
                GamingData.Instance.localKillNum = group.GetEntities()[i].killNum.value;
            }
        }

        // OrderByDescending keeps group order for equal kills: with kills A 5, B 2, C 5, D 0 the
        // order is A, C, B, D, so A, C and B get sprites 0, 1 and 2 and D's icon is hidden.
        planeEntities = temps.OrderByDescending(s => s.killNum.value).ToList();
        //获取索引
        for (int i = 0; i < planeEntities.Count; i++)
        {
            if(this.ID == planeEntities[i].iD.value)
            {
                if (i >= 0 && i < 3)
                {
                    imgRank.enabled = true;
                    imgRank.sprite = listRankSprites[i];
                }
                else
                {
                    imgRank.enabled = false;
                }
            }
        }
    }


}
