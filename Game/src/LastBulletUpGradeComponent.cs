/*
 * Entitas component storing one EnumType.BulletUpGrade, none by default.
 */
using Entitas;
 
    public class LastBulletUpGradeComponent : IComponent
    {
        public EnumType.BulletUpGrade value;
    }
