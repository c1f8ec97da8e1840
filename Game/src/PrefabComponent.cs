/*
 * Entitas component holding one string value, null until it is assigned.
 */
using Entitas;
 
    public class PrefabComponent : IComponent
    {
        public string value;
    }
