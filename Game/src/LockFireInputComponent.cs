/*
 * Entitas component storing one LockFireInputState value, stop by default.
 */
using Entitas;
 
    public class LockFireInputComponent : IComponent
    {
        public EnumType.LockFireInputState value;
    }
