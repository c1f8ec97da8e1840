/*
 * Entitas component holding one string value, null until it is assigned.
 */
using Entitas;
 
    public class CurrentUpGradeComponent : IComponent
    {
        public string value;
    }
