/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class CurrentExp : IComponent
    {
        public float value;
    }
