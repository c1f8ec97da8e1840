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

    public interface INoneOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : Entity
    {
    }

    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : Entity
    {
        INoneOfMatcher<TEntity> NoneOf(params int[] indices);
    }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : Entity
    {
        IAnyOfMatcher<TEntity> AnyOf(params int[] indices);
    }

    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : Entity
    {
        int[] _allOf;
        int[] _anyOf;
        int[] _noneOf;
        int[] _indices;

        public string[] componentNames { get; set; }

        public int[] allOfIndices { get { return _allOf; } }
        public int[] anyOfIndices { get { return _anyOf; } }
        public int[] noneOfIndices { get { return _noneOf; } }

        public int[] indices
        {
            get
            {
                return _indices ??= Merge(new[] { _allOf, _anyOf, _noneOf }.Where(a => a != null).SelectMany(a => a));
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

        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params int[] indices)
        {
            _anyOf = Merge(indices);
            _indices = null;
            return this;
        }

        public INoneOfMatcher<TEntity> NoneOf(params int[] indices)
        {
            _noneOf = Merge(indices);
            _indices = null;
            return this;
        }

        public bool Matches(TEntity entity)
        {
            return (_allOf == null || entity.HasComponents(_allOf))
                && (_anyOf == null || entity.HasAnyComponent(_anyOf))
                && (_noneOf == null || !entity.HasAnyComponent(_noneOf));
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
            return obj is Matcher<TEntity> m && Same(_allOf, m._allOf) && Same(_anyOf, m._anyOf) && Same(_noneOf, m._noneOf);
        }

        public override int GetHashCode()
        {
            var hash = new HashCode();
            foreach (var part in new[] { _allOf, _anyOf, _noneOf })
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
            return (Part("AllOf", _allOf) + Part(".AnyOf", _anyOf) + Part(".NoneOf", _noneOf)).TrimStart('.');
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
