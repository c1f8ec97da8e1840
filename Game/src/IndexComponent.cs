/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class IndexComponent : IComponent
    {
        public int value;
    }
