/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class HurtSourceComponent : IComponent
    {
        public int value;
    }
