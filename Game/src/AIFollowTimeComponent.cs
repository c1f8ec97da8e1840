/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class AIFollowTimeComponent : IComponent
    {
        public int value;
    }
