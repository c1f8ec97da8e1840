/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class AIFindHealthUnderHealthComponent : IComponent
    {
        public float value;
    }
