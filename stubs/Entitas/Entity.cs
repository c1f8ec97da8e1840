// Stand-in for the Entitas ECS library (not available here): entities with component slots, component pools and retain counting.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IComponent
    {
    }

    public delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);
    public delegate void EntityComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent);

    public interface IEntity
    {
        int creationIndex { get; }
    }

    public interface IAERC
    {
        int retainCount { get; }
        void Retain(object owner);
        void Release(object owner);
    }

    // Retain counter that remembers its owners, so an owner can neither retain twice nor release what it does not hold.
    public sealed class SafeAERC : IAERC
    {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>(ReferenceEqualityComparer.Instance);

        public SafeAERC(IEntity entity)
        {
            _entity = entity;
        }

        public int retainCount { get { return _owners.Count; } }

        public void Retain(object owner)
        {
            if (!_owners.Add(owner))
            {
                // Entitas throws its dedicated EntityIsAlreadyRetainedByOwnerException here, but
                // this stub throws the base EntitasException, so catch clauses written for the
                // specific type never run.
                throw new EntitasException("Entity_" + _entity.creationIndex + " is already retained by " + owner, "Retain an entity once per owner.");
            }
        }

        public void Release(object owner)
        {
            if (!_owners.Remove(owner))
            {
                // Entitas throws EntityIsNotRetainedByOwnerException here, but this stub throws
                // the base EntitasException.
                throw new EntitasException("Entity_" + _entity.creationIndex + " is not retained by " + owner, "Release only what you retained.");
            }
        }
    }

    public class Entity : IEntity
    {
        public event EntityComponentChanged OnComponentAdded;
        public event EntityComponentChanged OnComponentRemoved;
        public event EntityComponentReplaced OnComponentReplaced;

        // Set by the owning context: called on Destroy() and when the last owner releases the entity.
        internal Action<Entity> onDestroy;
        /// <summary>
        /// Entitas exposes these hooks as the public events OnDestroyEntity and OnEntityReleased.
        /// Here they are internal single delegates, so code outside the assembly cannot subscribe.
        /// </summary>
        internal Action<Entity> onReleased;

        IComponent[] _components;
        Stack<IComponent>[] _componentPools;
        ContextInfo _contextInfo;
        IAERC _aerc;

        public int creationIndex { get; private set; }
        public bool isEnabled { get; private set; }

        internal void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo, IAERC aerc)
        {
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            _contextInfo = contextInfo;
            _aerc = aerc;
            Reactivate(creationIndex);
        }

        internal void Reactivate(int creationIndex)
        {
            this.creationIndex = creationIndex;
            isEnabled = true;
        }

        public void AddComponent(int index, IComponent component)
        {
            CheckEnabled("add");
            if (HasComponent(index))
            {
                throw new EntityAlreadyHasComponentException(this + " already has " + NameOf(index));
            }
            _components[index] = component;
            OnComponentAdded?.Invoke(this, index, component);
        }

        public void RemoveComponent(int index)
        {
            CheckEnabled("remove");
            if (!HasComponent(index))
            {
                throw new EntityDoesNotHaveComponentException(this + " does not have " + NameOf(index));
            }
            Replace(index, null);
        }

        // Replaces the component, or adds it when absent.
        public void ReplaceComponent(int index, IComponent component)
        {
            CheckEnabled("replace");
            if (HasComponent(index))
            {
                Replace(index, component);
            }
            else if (component != null)
            {
                AddComponent(index, component);
            }
        }

        void Replace(int index, IComponent replacement)
        {
            var previous = _components[index];
            _components[index] = replacement;
            if (replacement != null)
            {
                OnComponentReplaced?.Invoke(this, index, previous, replacement);
            }
            else
            {
                OnComponentRemoved?.Invoke(this, index, previous);
            }
            if (replacement != previous)
            {
                GetComponentPool(index).Push(previous);
            }
        }

        public IComponent GetComponent(int index)
        {
            if (!HasComponent(index))
            {
                throw new EntityDoesNotHaveComponentException(this + " does not have " + NameOf(index));
            }
            return _components[index];
        }

        public bool HasComponent(int index)
        {
            return _components[index] != null;
        }

        public bool HasComponents(int[] indices)
        {
            foreach (var i in indices)
            {
                if (_components[i] == null)
                {
                    return false;
                }
            }
            return true;
        }

        public bool HasAnyComponent(int[] indices)
        {
            foreach (var i in indices)
            {
                if (_components[i] != null)
                {
                    return true;
                }
            }
            return false;
        }

        public Stack<IComponent> GetComponentPool(int index)
        {
            return _componentPools[index] ??= new Stack<IComponent>();
        }

        public T CreateComponent<T>(int index) where T : IComponent, new()
        {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        public void Retain(object owner)
        {
            _aerc.Retain(owner);
        }

        public void Release(object owner)
        {
            _aerc.Release(owner);
            if (_aerc.retainCount == 0)
            {
                onReleased?.Invoke(this);
            }
        }

        public void Destroy()
        {
            CheckEnabled("destroy");
            onDestroy?.Invoke(this);
        }

        // Called by the context: disables the entity, then removes its components in ascending index order.
        internal void InternalDestroy()
        {
            isEnabled = false;
            // After removing the components, Entitas also sets the entity's OnComponentAdded,
            // OnComponentReplaced, OnComponentRemoved and OnDestroyEntity handlers to null. This
            // stub leaves every subscriber attached.
            for (int i = 0; i < _components.Length; i++)
            {
                if (_components[i] != null)
                {
                    Replace(i, null);
                }
            }
        }

        void CheckEnabled(string action)
        {
            if (!isEnabled)
            {
                throw new EntityIsNotEnabledException("Cannot " + action + " on destroyed " + this);
            }
        }

        string NameOf(int index)
        {
            return _contextInfo != null && index < _contextInfo.componentNames.Length ? _contextInfo.componentNames[index] : index.ToString();
        }

        public override string ToString()
        {
            var names = new List<string>();
            for (int i = 0; i < _components.Length; i++)
            {
                if (_components[i] != null)
                {
                    names.Add(NameOf(i));
                }
            }
            return "Entity_" + creationIndex + "(" + string.Join(", ", names) + ")";
        }
    }

    public class EntitasException : Exception
    {
        public EntitasException(string message, string hint) : base(hint != null ? message + "\n" + hint : message)
        {
        }
    }

    public class EntityIsNotEnabledException : EntitasException
    {
        public EntityIsNotEnabledException(string message) : base(message, null) { }
    }

    public class EntityAlreadyHasComponentException : EntitasException
    {
        public EntityAlreadyHasComponentException(string message) : base(message, "Use Replace instead of Add.") { }
    }

    public class EntityDoesNotHaveComponentException : EntitasException
    {
        public EntityDoesNotHaveComponentException(string message) : base(message, "Check has<Component> first.") { }
    }

    public class ContextStillHasRetainedEntitiesException : EntitasException
    {
        public ContextStillHasRetainedEntitiesException(string message) : base(message, "Deactivate and clear reactive systems first.") { }
    }
}
