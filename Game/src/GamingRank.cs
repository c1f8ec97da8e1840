/*
 * Keeps an in-game kill leaderboard for every entity that has Plane, KillNum, Name and ID
 * components. On enable it fetches that Entitas group and subscribes to its added, updated and
 * removed events. Each of those events simply rebuilds the table through UpdateGroup. OnDisable
 * unsubscribes and empties the working lists.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Entitas;
using UnityEngine.UI;
public class GamingRank : MonoBehaviour
{
    /// <summary>
    /// Set on each OnEnable, so it points at the most recently enabled instance.
    /// </summary>
    public static GamingRank instance;

    /// <summary>
    /// Each row needs a child at index 1 holding the name Text and a child at index 2 holding the
    /// kill-count Text.
    /// </summary>
    public List<GameObject> listRank;

    IGroup<GameEntity> planes;
    public List<GameEntity> temps;


    List<GameEntity> planeEntities;

    void OnEnable()
    {
        instance = this;
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.KillNum, GameMatcher.Name, GameMatcher.ID));
        temps = new List<GameEntity>();
        planeEntities = new List<GameEntity>();

        planes.OnEntityAdded += AddRank;
        planes.OnEntityUpdated += UpdateRank;
        planes.OnEntityRemoved += RemoveRank;
    }

    void OnDisable()
    {
        if (planes != null)
        {
            planes.OnEntityAdded -= AddRank;
            planes.OnEntityUpdated -= UpdateRank;
            planes.OnEntityRemoved -= RemoveRank;
        }
        temps.Clear();
        planeEntities.Clear();
    }

    void AddRank(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        UpdateGroup(group);
    }

    void UpdateRank(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        UpdateGroup(group);
    }

    void RemoveRank(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        UpdateGroup(group);
    }

    /// <summary>
    /// Copies the group's entities into temps and sorts them by kill count, highest first.
    /// OrderByDescending is stable, so planes with equal kills keep the group's order. Example:
    /// kills 3, 7, 3 become 7, 3, 3.
    /// </summary>
    void UpdateGroup(IGroup<GameEntity> group)
    {
        temps.Clear();
        for (int i = 0; i < group.GetEntities().Length; i++)
        {
            temps.Add(group.GetEntities()[i]);
        }
        planeEntities = temps.OrderByDescending(s => s.killNum.value).ToList();
        // Only as many rows as listRank holds are written. Rows past the number of planes are
        // cleared.
        for (int i = 0; i < listRank.Count; i++)
        {
            if (i < planeEntities.Count)
            {
                listRank[i].transform.GetChild(1).GetComponent<Text>().text = planeEntities[i].name.value;
                listRank[i].transform.GetChild(2).GetComponent<Text>().text = planeEntities[i].killNum.value.ToString();
            }
            else
            {
                listRank[i].transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                listRank[i].transform.GetChild(2).GetComponent<Text>().text = string.Empty;
            }
        }
    }
}
