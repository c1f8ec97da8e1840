// Stand-in for the Entitas ECS library (not available here): system interfaces, reactive systems and the Systems list that runs them.
using System.Collections.Generic;

namespace Entitas
{
    public interface ISystem
    {
    }

    public interface IInitializeSystem : ISystem
    {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem
    {
        void Execute();
    }

    public interface ICleanupSystem : ISystem
    {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem
    {
        void TearDown();
    }

    public interface IReactiveSystem : IExecuteSystem
    {
        void Activate();
        void Deactivate();
        void Clear();
    }

    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : Entity
    {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context)
        {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Activate()
        {
            _collector.Activate();
        }

        public void Deactivate()
        {
            _collector.Deactivate();
        }

        public void Clear()
        {
            _collector.ClearCollectedEntities();
        }

        // Filters what was collected, clears the collector (so changes made by Execute count for the next run), then executes.
        public void Execute()
        {
            if (_collector.count == 0)
            {
                return;
            }
            foreach (var entity in _collector.collectedEntities)
            {
                if (Filter(entity))
                {
                    entity.Retain(this);
                    _buffer.Add(entity);
                }
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0)
            {
                return;
            }
            try
            {
                Execute(_buffer);
            }
            finally
            {
                foreach (var entity in _buffer)
                {
                    entity.Release(this);
                }
                _buffer.Clear();
            }
        }
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem
    {
        protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        // Registers the system in every list whose interface it implements, keeping the order of addition.
        public virtual Systems Add(ISystem system)
        {
            if (system is IInitializeSystem initialize)
            {
                _initializeSystems.Add(initialize);
            }
            if (system is IExecuteSystem execute)
            {
                _executeSystems.Add(execute);
            }
            if (system is ICleanupSystem cleanup)
            {
                _cleanupSystems.Add(cleanup);
            }
            if (system is ITearDownSystem tearDown)
            {
                _tearDownSystems.Add(tearDown);
            }
            return this;
        }

        public virtual void Initialize()
        {
            foreach (var system in _initializeSystems)
            {
                system.Initialize();
            }
        }

        public virtual void Execute()
        {
            foreach (var system in _executeSystems)
            {
                system.Execute();
            }
        }

        public virtual void Cleanup()
        {
            foreach (var system in _cleanupSystems)
            {
                system.Cleanup();
            }
        }

        public virtual void TearDown()
        {
            foreach (var system in _tearDownSystems)
            {
                system.TearDown();
            }
        }

        public void ActivateReactiveSystems()
        {
            foreach (var system in _executeSystems)
            {
                (system as IReactiveSystem)?.Activate();
                (system as Systems)?.ActivateReactiveSystems();
            }
        }

        public void DeactivateReactiveSystems()
        {
            foreach (var system in _executeSystems)
            {
                (system as IReactiveSystem)?.Deactivate();
                (system as Systems)?.DeactivateReactiveSystems();
            }
        }

        public void ClearReactiveSystems()
        {
            foreach (var system in _executeSystems)
            {
                (system as IReactiveSystem)?.Clear();
                (system as Systems)?.ClearReactiveSystems();
            }
        }
    }
}
