/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class UpGradePointsComponent : IComponent
    {
        public int value;
    }
