/*
 * Entitas flag component with no fields; only its presence matters.
 */
using Entitas;
 
    public class AddedWeaponParamComponent : IComponent
    {
    }
