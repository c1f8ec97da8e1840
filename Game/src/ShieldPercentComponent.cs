/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class ShieldPercentComponent : IComponent
    {
        public float value;
    }
