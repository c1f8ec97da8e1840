/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class FlashDistanceComponent : IComponent
    {
        public float value;
    }
