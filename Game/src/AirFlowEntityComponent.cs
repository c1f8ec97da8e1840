/*
 * Entitas component holding a single int value, with no logic.
 */
using Entitas;
 
    public class AirFlowEntityComponent : IComponent
    {
        public int value;
    }
