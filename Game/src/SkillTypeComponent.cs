/*
 * Entitas component storing one EnumType.SkillType value, none by default.
 */
using Entitas;
 
    public class SkillTypeComponent : IComponent
    {
        public EnumType.SkillType value;
    }
