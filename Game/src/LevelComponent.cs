/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class LevelComponent : IComponent
    {
        public int value;
    }
