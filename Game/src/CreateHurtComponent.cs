/*
 * Entitas component holding a GameObject reference, null until it is assigned.
 */
using Entitas;
using UnityEngine;
 
    public class CreateHurtComponent : IComponent
    {
        public GameObject value;
    }
