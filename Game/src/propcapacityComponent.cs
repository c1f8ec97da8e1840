/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class propcapacityComponent : IComponent
    {
        public float value;
    }
