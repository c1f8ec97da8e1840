/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class SpeedComponent : IComponent
    {
        public float value;
    }
