/*
 * Entitas component holding a single Quaternion value, with no logic.
 */
using Entitas;
using UnityEngine;
 
    public class RotationComponent : IComponent
    {
        public Quaternion value;
    }
