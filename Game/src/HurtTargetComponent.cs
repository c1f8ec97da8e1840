/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class HurtTargetComponent : IComponent
    {
        public int value;
    }
