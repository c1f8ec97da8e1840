/// <summary>
/// Builds the Game entity context with 106 component slots, the lookup tables' names and types, and
/// a SafeAERC reference counter for each entity. It treats InputMoveWay as a single-entity
/// component that is set, replaced or removed through the context.
/// </summary>
public sealed class GameContext : Entitas.Context<GameEntity> {

    public GameContext()
        : base(106, 0,
            new Entitas.ContextInfo("Game",GameComponentsLookup.componentNames,GameComponentsLookup.componentTypes),
            entity => new Entitas.SafeAERC(entity)) {
    }
        /// <summary>
        /// Returns null when no entity has InputMoveWay, and then inputMoveWay and
        /// RemoveInputMoveWay throw NullReferenceException, so check hasInputMoveWay first.
        /// </summary>
        public GameEntity inputMoveWayEntity { get { return GetGroup(GameMatcher.InputMoveWay).GetSingleEntity(); } }
    public InputMoveWayComponent inputMoveWay { get { return inputMoveWayEntity.inputMoveWay; } }
    public bool hasInputMoveWay { get { return inputMoveWayEntity != null; } }

    public GameEntity SetInputMoveWay(UnityEngine.Vector2 newValue) {
        if (hasInputMoveWay) {
            throw new Entitas.EntitasException("Could not set InputMoveWay!\n" + this + " already has an entity with InputMoveWayComponent!",
                "You should check if the context already has a inputMoveWayEntity before setting it or use context.ReplaceInputMoveWay().");
        }
        var entity = CreateEntity();
        entity.AddInputMoveWay(newValue);
        return entity;
    }

    public void ReplaceInputMoveWay(UnityEngine.Vector2 newValue) {
        var entity = inputMoveWayEntity;
        if (entity == null) {
            entity = SetInputMoveWay(newValue);
        } else {
            entity.ReplaceInputMoveWay(newValue);
        }
    }

    public void RemoveInputMoveWay() {
        inputMoveWayEntity.Destroy();
    }
}
