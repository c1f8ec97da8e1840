/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class ScoreComponent : IComponent
    {
        public int value;
    }
