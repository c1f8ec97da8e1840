/*
 * Entitas component storing one EnumType.ButtonState, none by default.
 */
using Entitas;
 
    public class InputMovePressComponent : IComponent
    {
        public EnumType.ButtonState value;
    }
