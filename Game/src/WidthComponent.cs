/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class WidthComponent : IComponent
    {
        public float value;
    }
