/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class HealthRecoverComponent : IComponent
    {
        public float value;
    }
