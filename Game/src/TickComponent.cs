/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class TickComponent : IComponent
    {
        public int value;
    }
