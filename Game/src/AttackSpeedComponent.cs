/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class AttackSpeedComponent : IComponent
    {
        public int value;
    }
