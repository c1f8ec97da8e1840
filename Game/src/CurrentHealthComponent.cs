/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class CurrentHealthComponent : IComponent
    {
        public float value;
    }
