/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class KillNumComponent : IComponent
    {
        public int value;
    }
