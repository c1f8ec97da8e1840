/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class LockFireRangeComponent : IComponent
    {
        public float value;
    }
