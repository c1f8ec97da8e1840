/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class BulletSpeedComponent : IComponent
    {
        public float value;
    }
