// Stand-in for the Entitas ECS library (not available here): groups of the entities a matcher matches, kept in step with every component change.
using System.Collections;
using System.Collections.Generic;

namespace Entitas
{
    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : Entity;
    public delegate void GroupUpdated<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent previousComponent, IComponent newComponent) where TEntity : Entity;

    public interface IGroup<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;
        event GroupUpdated<TEntity> OnEntityUpdated;
        int count { get; }
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : Entity
    {
        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;
        public event GroupUpdated<TEntity> OnEntityUpdated;

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        public Group(IMatcher<TEntity> matcher)
        {
            _matcher = matcher;
        }

        public int count { get { return _entities.Count; } }

        // Brings membership in line with the matcher; returns 1 when the entity joined, -1 when it left, 0 otherwise.
        public int HandleEntitySilently(TEntity entity)
        {
            if (entity.isEnabled && _matcher.Matches(entity))
            {
                return Change(_entities.Add(entity), 1);
            }
            return Change(_entities.Remove(entity), -1);
        }

        int Change(bool changed, int change)
        {
            if (changed)
            {
                _entitiesCache = null;
                return change;
            }
            return 0;
        }

        public void Raise(int change, TEntity entity, int index, IComponent component)
        {
            if (change > 0)
            {
                OnEntityAdded?.Invoke(this, entity, index, component);
            }
            else if (change < 0)
            {
                OnEntityRemoved?.Invoke(this, entity, index, component);
            }
        }

        // A member whose matched component was replaced is reported as removed, added and updated.
        public void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            if (_entities.Contains(entity))
            {
                OnEntityRemoved?.Invoke(this, entity, index, previousComponent);
                OnEntityAdded?.Invoke(this, entity, index, newComponent);
                OnEntityUpdated?.Invoke(this, entity, index, previousComponent, newComponent);
            }
        }

        // A snapshot: never changed after it is returned; a new one is built after membership changes.
        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public TEntity GetSingleEntity()
        {
            if (_entities.Count > 1)
            {
                // Entitas throws GroupSingleEntityException here, but this stub throws the base
                // EntitasException.
                throw new EntitasException(this + " has more than one entity", "Use GetEntities() for groups that can hold several.");
            }
            return _entities.Count == 0 ? null : GetEntities()[0];
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            // Entitas enumerates the live entity set, so changing the group's membership inside a
            // foreach throws. This stub enumerates the cached snapshot, so such a loop runs on
            // without noticing the change.
            return ((IEnumerable<TEntity>)GetEntities()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return "Group(" + _matcher + ")";
        }
    }
}
