/*
 * Entitas component holding a single bool value, false by default.
 */
using Entitas;
 
    public class CanLockFireComponent : IComponent
    {
        public bool value;
    }
