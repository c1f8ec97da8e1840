/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class AttackRangeComponent : IComponent
    {
        public float value;
    }
