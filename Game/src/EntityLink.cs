using UnityEngine;
using Entitas;
/// <summary>
/// 实体监听物体状态、属性需要
/// </summary>
public class EntityLink : MonoBehaviour
{
    /// <summary>
    /// The GameEntity bound to this GameObject, so scripts on the object can reach that entity's
    /// components.
    /// </summary>
    public GameEntity entity;
}
