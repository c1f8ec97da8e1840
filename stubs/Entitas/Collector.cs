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
        readonly HashSet<TEntity> _collected = new HashSet<TEntity>();

        // Starts active.
        public Collector(IGroup<TEntity> group)
        {
            _group = group;
            Activate();
        }

        public int count { get { return _collected.Count; } }
        public HashSet<TEntity> collectedEntities { get { return _collected; } }

        public void Activate()
        {
            Unsubscribe();
            _group.OnEntityAdded += Collect;
        }

        public void Deactivate()
        {
            Unsubscribe();
            ClearCollectedEntities();
        }

        void Unsubscribe()
        {
            _group.OnEntityAdded -= Collect;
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
    }

    public static class CollectorContextExtension
    {
        /// <summary>
        /// Collects only on entity added, as Entitas does when no group event is given; this stub
        /// offers no removed or added-or-removed choice.
        /// </summary>
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : Entity
        {
            return new Collector<TEntity>(context.GetGroup(matcher));
        }
    }
}
