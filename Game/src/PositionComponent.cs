/*
 * Entitas component holding a single Vector3 value, with no logic.
 */
using Entitas;
using UnityEngine;
 
    public class PositionComponent : IComponent
    {
        public Vector3 value;
    }
