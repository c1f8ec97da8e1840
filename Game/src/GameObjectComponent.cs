/*
 * Entitas component linking an entity to a Unity GameObject reference.
 */
using Entitas;
using UnityEngine;
 
    public class GameObjectComponent : IComponent
    {
        public GameObject value;
    }
