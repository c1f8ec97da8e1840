// Stand-in for the Entitas ECS library (not available here): collectors that gather (and retain) the entities a group reports.
using System.Collections.Generic;

namespace Entitas
{
    public interface ICollector<TEntity> where TEntity : Entity
    {
        int count { get; }
        HashSet<TEntity> collectedEntities { get; }
        void Activate();
        void Deactivate();
        void ClearCollectedEntities();
    }

    public class Collector<TEntity> : ICollector<TEntity> where TEntity : Entity
    {
        readonly IGroup<TEntity> _group;
        readonly GroupEvent _groupEvent;
        readonly HashSet<TEntity> _collected = new HashSet<TEntity>();

        // Starts active.
        public Collector(IGroup<TEntity> group, GroupEvent groupEvent)
        {
            _group = group;
            _groupEvent = groupEvent;
            Activate();
        }

        public int count { get { return _collected.Count; } }
        public HashSet<TEntity> collectedEntities { get { return _collected; } }

        public void Activate()
        {
            Unsubscribe();
            if (_groupEvent != GroupEvent.Removed)
            {
                _group.OnEntityAdded += Collect;
            }
            if (_groupEvent != GroupEvent.Added)
            {
                _group.OnEntityRemoved += Collect;
            }
        }

        public void Deactivate()
        {
            Unsubscribe();
            ClearCollectedEntities();
        }

        void Unsubscribe()
        {
            _group.OnEntityAdded -= Collect;
            _group.OnEntityRemoved -= Collect;
        }

        public void ClearCollectedEntities()
        {
            foreach (var entity in _collected)
            {
                entity.Release(this);
            }
            _collected.Clear();
        }

        void Collect(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        {
            if (_collected.Add(entity))
            {
                entity.Retain(this);
            }
        }

        public override string ToString()
        {
            return "Collector(" + _group + ")";
        }
    }

    public static class CollectorContextExtension
    {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher, GroupEvent groupEvent = GroupEvent.Added) where TEntity : Entity
        {
            return new Collector<TEntity>(context.GetGroup(matcher), groupEvent);
        }
    }
}
