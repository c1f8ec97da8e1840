/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class CritComponent : IComponent
    {
        public float value;
    }
