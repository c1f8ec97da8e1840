/*
 * Entitas component holding one string value, null until it is assigned.
 */
using Entitas;
 
    public class NameComponent : IComponent
    {
        public string value; //name的组件
    }
