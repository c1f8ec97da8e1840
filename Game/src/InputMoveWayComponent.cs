/*
 * Unique Entitas component, so one per context, holding a Vector2.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
 
   [Unique]
    public class InputMoveWayComponent : IComponent
    {
        public Vector2 value;
    }
