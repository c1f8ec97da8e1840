/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
using UnityEngine;
 
    public class ScaleComponent : IComponent
    {
        public float value;
    }
