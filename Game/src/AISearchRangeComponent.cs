/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class AISearchRangeComponent : IComponent
    {
        public float value;
    }
