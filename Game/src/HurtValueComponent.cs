/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class HurtValueComponent : IComponent
    {
        public float value;
    }
