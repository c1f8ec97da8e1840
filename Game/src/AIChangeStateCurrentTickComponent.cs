/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class AIChangeStateCurrentTickComponent : IComponent
    {
        public int value;
    }
