/*
 * Entitas component holding a single Vector2 value, with no logic.
 */
using Entitas;
using UnityEngine;
 
    public class RightInputMoveWayComponent : IComponent
    {
        public Vector2 value;
    }
