/*
 * A Unity MonoBehaviour holding one public bool, not an Entitas IComponent.
 */
using UnityEngine;
using Entitas;

    public class RenderComponent : MonoBehaviour
    {
        public bool value;
    }
