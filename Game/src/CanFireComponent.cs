/*
 * Entitas component holding a single bool value, false by default.
 */
using Entitas;
 
    public class CanFireComponent : IComponent
    {
        public bool value;
    }
