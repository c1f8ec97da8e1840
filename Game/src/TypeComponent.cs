/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class TypeComponent : IComponent
    {
        public int value;
    }
