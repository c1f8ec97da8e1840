/*
 * Entitas component holding a single float value, with no logic.
 */
using Entitas;
 
    public class AIEscapeRangeComponent : IComponent
    {
        public float value; //逃跑范围
    }
