/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class SkillCoolDownComponent : IComponent
    {
        public int value;
    }
