/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class ExtraSpeedComponent : IComponent
    {
        public int value;
    }
