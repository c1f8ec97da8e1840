using UnityEngine;

/// <summary>
/// Binds a view GameObject and its GameEntity both ways: the object's EntityLink points at the
/// entity and the entity's GameObject component holds the object.
/// </summary>
public static class EntityLinkExtensions
{
    /// <summary>
    /// Reuses the EntityLink already on the object (Jet prefabs carry one, pooled objects are
    /// linked again on every spawn) or adds one.
    /// </summary>
    public static void LinkEntity(this GameObject go, GameEntity entity)
    {
        var link = go.GetComponent<EntityLink>();
        if (link == null)
        {
            link = go.AddComponent<EntityLink>();
        }
        link.entity = entity;
        if (!entity.hasGameObject)
        {
            entity.AddGameObject(go);
        }
        else if (entity.gameObject.value != go)
        {
            entity.ReplaceComponent(GameComponentsLookup.GameObject, new GameObjectComponent { value = go });
        }
    }

    /// <summary>
    /// The entity linked to the object or, for a collider on a child, to its nearest linked parent;
    /// null when there is no link yet.
    /// </summary>
    public static GameEntity GetEntity(this GameObject go)
    {
        var link = go.GetComponentInParent<EntityLink>();
        return link == null ? null : link.entity;
    }
}
