/*
 * Drives one plane's name label: it follows the plane on screen and shows the plane's name, its
 * health rounded up and its 1-based rank by kills. OnEnable subscribes to the position, health and
 * kill groups, and OnDisable removes those subscriptions. SetEntity binds the panel by storing the
 * ID, sets the name text and gives the entity KillNum 0. For a plane without KillNum, that can add
 * it to the kill groups, which raises ranking here and in PanelHealth.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 显示名称
/// </summary>
public class PanelName : MonoBehaviour
{
    public Text txtHealth;
    public Text txtName;
    public Text txtRank;

    RectTransform rt;
    public int ID;
    private IGroup<GameEntity> planePos;
    private IGroup<GameEntity> planeHealths;
    private IGroup<GameEntity> planeKill;
    private List<GameEntity> temps;//进行排序的玩家实体
    private List<GameEntity> planeEntities;

    void OnEnable()
    {
        temps = new List<GameEntity>();
        planeEntities = new List<GameEntity>();

        rt = GetComponent<RectTransform>();
        planePos = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.Position, GameMatcher.ID));
        planePos.OnEntityUpdated += UpdatePos;

        planeHealths = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.CurrentHealth, GameMatcher.TotalHealth, GameMatcher.ID));
        planeHealths.OnEntityUpdated += UpdateHealth;
        // This kill group also requires ID and Name, so it can hold fewer planes than
        // PanelHealth's group, and ranks are counted only among them.
        planeKill = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.KillNum, GameMatcher.ID, GameMatcher.Name));
        planeKill.OnEntityAdded += AddRank;
        planeKill.OnEntityAdded += UpdateRank;
    }

    public void SetEntity(GameEntity e)
    {
        ID = e.iD.value;
        txtName.text = e.name.value;
        e.ReplaceKillNum(0);
    }

    private void OnDisable()
    {
        planePos.OnEntityUpdated -= UpdatePos;
        planeHealths.OnEntityUpdated -= UpdateHealth;
        planeKill.OnEntityAdded -= AddRank;
        planeKill.OnEntityAdded -= UpdateRank;
    }

    private void UpdatePos(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value != ID)
            return;

        // 由于飞机的锚点不是在中心点，所以，设置血条位置，要向上偏移一定的距离
        Vector3 point = Camera.main.WorldToScreenPoint(entity.position.value);
        rt.anchoredPosition3D = new Vector3(point.x - Screen.width / 2, point.y - Screen.height / 2 + 80, point.z);
    }

    private void UpdateHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.value != ID)
            return;

        // Rounding up keeps any health above 0 visible: 12.1 shows as 13 and 0.2 shows as 1.
        int health = Mathf.CeilToInt(entity.currentHealth.value);
        txtHealth.text = health.ToString();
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

        // Ranking runs only on additions to the group, and ties keep group order, so kills of A 3,
        // B 5, C 3 give B rank 1, A rank 2 and C rank 3.
        planeEntities = temps.OrderByDescending(s => s.killNum.value).ToList();
        //获取索引
        for (int i = 0; i < planeEntities.Count; i++)
        {
            if (this.ID == planeEntities[i].iD.value)
            {
                txtRank.text = (i + 1).ToString();
            }

            if(planeEntities[i].iD.value == GamingData.Instance.LocalID)
            {
                // Every name panel writes the local player's rank and kill count into GamingData,
                // all computed from the same group.
                GamingData.Instance.rank = (i + 1);
            }
        }
    }


}
