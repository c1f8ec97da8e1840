/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class TotalHealthComponent : IComponent
    {
        public float value;
    }
