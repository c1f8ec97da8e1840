/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class SpeedPercentComponent : IComponent

    {
        public float value;
    }
