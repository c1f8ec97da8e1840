/*
 * Entitas component storing one EnumType.AIState value, none by default.
 */
using Entitas;
 
    public class AIStateComponent : IComponent
    {
        public EnumType.AIState value;
    }
