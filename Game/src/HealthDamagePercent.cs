/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class HealthDamagePercent : IComponent
    {
        public float value;
    }
