/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class AttackPowerComponent : IComponent
    {
        public float value;
    }
