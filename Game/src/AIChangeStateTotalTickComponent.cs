/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class AIChangeStateTotalTickComponent : IComponent
    {
        public int value;
    }
