using Entitas;
 
    /// <summary>
    /// An int id rather than an entity reference, so it stays set if that entity goes away.
    /// </summary>
    public class LockFireTargetIDComponent : IComponent
    {
        public int value;//绑定锁定了的 target id
    }
