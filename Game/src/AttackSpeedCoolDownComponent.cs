/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class AttackSpeedCoolDownComponent : IComponent
    {
        public int value;
    }
