/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class IDComponent : IComponent
    {
        public int value;
    }
