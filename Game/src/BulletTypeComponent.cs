/*
 * Entitas component storing one EnumType.BulletType; its default is missile.
 */
using Entitas;
 
    public class BulletTypeComponent : IComponent
    {
        public EnumType.BulletType value;
    }
