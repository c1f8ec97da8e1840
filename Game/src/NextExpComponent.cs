/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class NextExpComponent : IComponent
    {
        public float value;
    }
