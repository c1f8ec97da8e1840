// Stand-in for the Entitas ECS library (not available here): matchers over component indices, equal when their index sets are equal.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public interface IMatcher<TEntity> where TEntity : Entity
    {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    /// <summary>
    /// In Entitas, IAnyOfMatcher declares NoneOf and IAllOfMatcher declares AnyOf for chaining.
    /// Both interfaces are empty here, and the stub has no none-of condition at all.
    /// </summary>
    public interface IAnyOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : Entity
    {
    }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : Entity
    {
    }

    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : Entity
    {
        int[] _allOf;
        int[] _anyOf;
        int[] _indices;

        public string[] componentNames { get; set; }

        public int[] indices
        {
            get
            {
                return _indices ??= Merge(new[] { _allOf, _anyOf }.Where(a => a != null).SelectMany(a => a));
            }
        }

        Matcher()
        {
        }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices)
        {
            return new Matcher<TEntity> { _allOf = Merge(indices) };
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers)
        {
            // Entitas rejects, with a MatcherException, any matcher passed here that does not have
            // exactly one index. This stub merges the indices of matchers of any size, and AnyOf
            // does the same.
            var matcher = (Matcher<TEntity>)AllOf(matchers.SelectMany(m => m.indices).ToArray());
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices)
        {
            return new Matcher<TEntity> { _anyOf = Merge(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers)
        {
            var matcher = (Matcher<TEntity>)AnyOf(matchers.SelectMany(m => m.indices).ToArray());
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public bool Matches(TEntity entity)
        {
            return (_allOf == null || entity.HasComponents(_allOf))
                && (_anyOf == null || entity.HasAnyComponent(_anyOf));
        }

        static int[] Merge(IEnumerable<int> indices)
        {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        static string[] NamesOf(IMatcher<TEntity>[] matchers)
        {
            return matchers.OfType<Matcher<TEntity>>().Select(m => m.componentNames).FirstOrDefault(n => n != null);
        }

        static bool Same(int[] a, int[] b)
        {
            return a == null ? b == null : b != null && a.SequenceEqual(b);
        }

        public override bool Equals(object obj)
        {
            return obj is Matcher<TEntity> m && Same(_allOf, m._allOf) && Same(_anyOf, m._anyOf);
        }

        public override int GetHashCode()
        {
            var hash = new HashCode();
            foreach (var part in new[] { _allOf, _anyOf })
            {
                hash.Add(part == null ? -1 : part.Length);
                foreach (var i in part ?? Array.Empty<int>())
                {
                    hash.Add(i);
                }
            }
            return hash.ToHashCode();
        }

        public override string ToString()
        {
            return (Part("AllOf", _allOf) + Part(".AnyOf", _anyOf)).TrimStart('.');
        }

        string Part(string name, int[] part)
        {
            if (part == null)
            {
                return "";
            }
            return name + "(" + string.Join(", ", part.Select(i => componentNames != null && i < componentNames.Length ? componentNames[i] : i.ToString())) + ")";
        }
    }
}
