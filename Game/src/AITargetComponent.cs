/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class AITargetComponent : IComponent
    {
        public int value;
    }
