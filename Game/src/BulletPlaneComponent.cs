/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class BulletPlaneComponent : IComponent
    {
        public int value;
    }
