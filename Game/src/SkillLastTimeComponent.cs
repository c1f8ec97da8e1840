/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class SkillLastTimeComponent : IComponent
    {
        public int value;
    }
