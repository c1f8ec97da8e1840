// Stand-in for the Entitas ECS library (not available here): contexts that own entities, reuse destroyed ones and keep groups up to date.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public class ContextInfo
    {
        public readonly string name;
        public readonly string[] componentNames;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes)
        {
            this.name = name;
            this.componentNames = componentNames;
        }
    }

    public interface IContext
    {
        void Reset();
    }

    public interface IContext<TEntity> : IContext where TEntity : Entity
    {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public interface IContexts
    {
        IContext[] allContexts { get; }
    }

    public class Context<TEntity> : IContext<TEntity> where TEntity : Entity, new()
    {
        readonly int _totalComponents;
        readonly int _startCreationIndex;
        readonly ContextInfo _contextInfo;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Stack<IComponent>[] _componentPools;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly HashSet<TEntity> _retainedEntities = new HashSet<TEntity>();
        readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        TEntity[] _entitiesCache;
        int _creationIndex;

        /// <summary>
        /// Entitas throws when the component names do not match totalComponents and builds a
        /// default ContextInfo when none is given; this stub does neither.
        /// </summary>
        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory)
        {
            _totalComponents = totalComponents;
            _startCreationIndex = _creationIndex = startCreationIndex;
            _contextInfo = contextInfo;
            _aercFactory = aercFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        /// <summary>
        /// Unlike Entitas, this stub raises no entity-created event.
        /// </summary>
        public TEntity CreateEntity()
        {
            TEntity entity;
            if (_reusableEntities.Count > 0)
            {
                entity = _reusableEntities.Pop();
                entity.Reactivate(_creationIndex++);
            }
            else
            {
                entity = new TEntity();
                entity.Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo, _aercFactory(entity));
                entity.OnComponentAdded += AddedOrRemoved;
                entity.OnComponentRemoved += AddedOrRemoved;
                entity.OnComponentReplaced += Replaced;
                entity.onDestroy = DestroyEntity;
                entity.onReleased = Released;
            }
            _entities.Add(entity);
            _entitiesCache = null;
            entity.Retain(this);
            return entity;
        }

        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        // One group per distinct matcher; a new group starts with the matching entities and raises no events for them.
        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            if (!_groups.TryGetValue(matcher, out var group))
            {
                group = new Group<TEntity>(matcher);
                foreach (var entity in GetEntities())
                {
                    group.HandleEntitySilently(entity);
                }
                _groups.Add(matcher, group);
                foreach (var index in matcher.indices)
                {
                    (_groupsForIndex[index] ??= new List<Group<TEntity>>()).Add(group);
                }
            }
            return group;
        }

        public void DestroyAllEntities()
        {
            foreach (var entity in GetEntities())
            {
                entity.Destroy();
            }
            if (_retainedEntities.Count != 0)
            {
                throw new ContextStillHasRetainedEntitiesException(this + " still has " + _retainedEntities.Count + " retained entities");
            }
        }

        public void Reset()
        {
            DestroyAllEntities();
            _creationIndex = _startCreationIndex;
        }

        // Every group on that index updates its membership first; only then are the events raised.
        void AddedOrRemoved(IEntity entity, int index, IComponent component)
        {
            var groups = _groupsForIndex[index];
            if (groups == null)
            {
                return;
            }
            var e = (TEntity)entity;
            var changes = new int[groups.Count];
            for (int i = 0; i < changes.Length; i++)
            {
                changes[i] = groups[i].HandleEntitySilently(e);
            }
            for (int i = 0; i < changes.Length; i++)
            {
                groups[i].Raise(changes[i], e, index, component);
            }
        }

        void Replaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            var groups = _groupsForIndex[index];
            if (groups == null)
            {
                return;
            }
            var e = (TEntity)entity;
            var count = groups.Count;
            for (int i = 0; i < count; i++)
            {
                groups[i].UpdateEntity(e, index, previousComponent, newComponent);
            }
        }

        /// <summary>
        /// Entitas raises will-be-destroyed and destroyed events around InternalDestroy; this stub
        /// raises neither.
        /// </summary>
        void DestroyEntity(Entity entity)
        {
            var e = (TEntity)entity;
            _entities.Remove(e);
            _entitiesCache = null;
            e.InternalDestroy();
            _retainedEntities.Add(e);
            e.Release(this);
        }

        void Released(Entity entity)
        {
            var e = (TEntity)entity;
            // This stub silently skips an entity that is still enabled, whereas Entitas throws
            // when such an entity is released.
            if (!e.isEnabled && _retainedEntities.Remove(e))
            {
                _reusableEntities.Push(e);
            }
        }

        public override string ToString()
        {
            return _contextInfo != null ? _contextInfo.name : GetType().Name;
        }
    }
}
