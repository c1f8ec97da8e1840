/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class BulletBombRangeComponent : IComponent
    {
        public float value;
    }
