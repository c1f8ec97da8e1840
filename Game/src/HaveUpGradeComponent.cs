/*
 * Entitas component holding a string-to-int dictionary, null until it is assigned.
 */
using System.Collections.Generic;
using Entitas;
 
    public class HaveUpGradeComponent : IComponent
    {
        public Dictionary<string,int> value;
    }
