/*
 * Gives every plane entity a floating health panel and a name panel, and removes both when the
 * plane leaves. Start loads the two prefabs from Resources and subscribes to the group of entities
 * that have Plane, ID and GameObject. Each entity entering the group gets one instance of each
 * prefab, bound to it through SetEntity and kept in listHealth or listName. Each entity leaving
 * the group has the panels whose stored ID matches destroyed, and OnDestroy drops both
 * subscriptions.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;

public class CanvasHealth : MonoBehaviour {

    public static CanvasHealth instance;

    private IGroup<GameEntity> planes;
    private GameObject goHealth;
    private GameObject goName;
    private List<GameObject> listHealth;
    private List<GameObject> listName;

    // Use this for initialization
    void Start()
    {
        listHealth = new List<GameObject>();
        listName = new List<GameObject>();
 

        goHealth = Resources.Load<GameObject>("PanelHealth");
        goName = Resources.Load<GameObject>("PanelName");


        // Only entities that join the group after this subscription raise OnEntityAdded, so planes
        // already in it when Start runs get no panels.
        planes = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Plane, GameMatcher.ID, GameMatcher.GameObject));
        planes.OnEntityAdded += AddPanelHealth;
        planes.OnEntityRemoved += RemovePanelHealth;
    }

    void OnDestroy()
    {
        planes.OnEntityAdded -= AddPanelHealth;
        planes.OnEntityRemoved -= RemovePanelHealth;
    }

    /// <summary>
    /// 添加血条
    /// </summary>
    private void AddPanelHealth(IGroup<GameEntity> group,GameEntity entity,int index,IComponent component)
    {
        // 创建血条
        GameObject healthPanel = Instantiate(goHealth);
        // Child 0 holds health panels and child 1 holds name panels; SetParent keeps the world
        // transform, so scale and rotation are reset to match the parent.
        healthPanel.transform.SetParent(transform.GetChild(0));
        healthPanel.transform.localScale = Vector3.one;
        healthPanel.transform.localRotation = Quaternion.identity;
        healthPanel.GetComponent<PanelHealth>().SetEntity(entity);
        listHealth.Add(healthPanel);

        // 创建名称
        GameObject namePanel = Instantiate(goName);
        namePanel.transform.SetParent(transform.GetChild(1));
        namePanel.transform.localScale = Vector3.one;
        namePanel.transform.localRotation = Quaternion.identity;
        // The name panel's SetEntity gives the entity KillNum 0; the health panel is bound first,
        // so it already knows its ID when the entity joins the kill groups.
        namePanel.GetComponent<PanelName>().SetEntity(entity);
        listName.Add(namePanel);
    }

    private void RemovePanelHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        for (int i = 0; i < listHealth.Count; i++)
        {
            // Matching is by the ID each panel stored in SetEntity, and the break removes at most
            // one panel per list for each removed entity.
            if(listHealth[i].GetComponent<PanelHealth>().ID == entity.iD.value)
            {
                Destroy(listHealth[i]);
                listHealth.RemoveAt(i);
                break;
            }
        }

        for (int i = 0; i < listName.Count; i++)
        {
            if (listName[i].GetComponent<PanelName>().ID == entity.iD.value)
            {
                Destroy(listName[i]);
                listName.RemoveAt(i);
                break;
            }
        }
    }


}
