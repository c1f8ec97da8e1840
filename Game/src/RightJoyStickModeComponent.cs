/*
 * Entitas component storing one RightJoyStickMode value, click by default.
 */
using Entitas;
 
    public class RightJoyStickModeComponent : IComponent
    {
        public EnumType.RightJoyStickMode value;
    }
