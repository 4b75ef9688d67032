/*
 * Keeps parent/child links in two sorted maps, one from each child to its parents and one from
 * each parent to its children, and Add and Remove always update both. Contains reads only the
 * child-to-parent map, so it depends on that pairing. GetRelations reads both maps to list every
 * link an item takes part in. Relation is the pair value that the overloads of Add, Remove and
 * Contains unpack.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrineMex.AD
{

    public class RelationCache<T> where T : IComparable
    {

        readonly SortedList<T, SortedList<T, T>> _childToParent = new SortedList<T, SortedList<T, T>>();
        readonly SortedList<T, SortedList<T, T>> _parentToChild = new SortedList<T, SortedList<T, T>>();

        /// <summary>
        /// Links where id is the child come first, then links where it is the parent, so a
        /// self-link appears twice. For example, after Add(a, b) and Add(c, a), GetRelations(a)
        /// returns a - b, then c - a.
        /// </summary>
        public IEnumerable<Relation<T>> GetRelations(T id)
        {
            List<Relation<T>> res = new List<Relation<T>>();
            if (_childToParent.ContainsKey(id))
                res.AddRange(_childToParent[id].Select(e => new Relation<T>(id, e.Key)));

            if (_parentToChild.ContainsKey(id))
                res.AddRange(_parentToChild[id].Select(e => new Relation<T>(e.Key, id)));

            return res;
        }

        public void Add(Relation<T> relation)
        {
            Add(relation.Child, relation.Parent);
        }

        /// <summary>
        /// Here first is the child and last is the parent; a link that is already present is
        /// skipped, so repeats never throw.
        /// </summary>
        public void Add(T first, T last)
        {
            if (!_childToParent.ContainsKey(first))
                _childToParent.Add(first, new SortedList<T, T> { { last, last } });
            else if (!_childToParent[first].ContainsKey(last))
                _childToParent[first].Add(last, last);

            if (!_parentToChild.ContainsKey(last))
                _parentToChild.Add(last, new SortedList<T, T> { { first, first } });
            else if (!_parentToChild[last].ContainsKey(first))
                _parentToChild[last].Add(first, first);
        }

        public void Remove(Relation<T> relation)
        {
            Remove(relation.Child, relation.Parent);
        }

        /// <summary>
        /// An item whose last link is removed keeps an empty inner list, which GetRelations reads
        /// as no links.
        /// </summary>
        public void Remove(T first, T last)
        {
            if (_childToParent.ContainsKey(first) && _childToParent[first].ContainsKey(last))
                _childToParent[first].Remove(last);

            if (_parentToChild.ContainsKey(last) && _parentToChild[last].ContainsKey(first))
                _parentToChild[last].Remove(first);
        }

        public bool Contains(Relation<T> relation)
        {
            return Contains(relation.Child, relation.Parent);
        }

        public bool Contains(T first, T last)
        {
            return _childToParent.ContainsKey(first) && _childToParent[first].ContainsKey(last);
        }
    }

    public class Relation<T> : IComparable where T : IComparable
    {
        readonly T _child;
        readonly T _parent;

        public Relation(KeyValuePair<T, T> kvp)
        {
            _child = kvp.Key;
            _parent = kvp.Value;
        }

        public Relation(T child, T parent)
        {
            _child = child;
            _parent = parent;
        }

        public T Child { get { return _child; } }
        public T Parent { get { return _parent; } }

        /// <summary>
        /// Orders by child, then by parent, so 1 - 5 sorts after 1 - 3; the cast throws for any
        /// object that is not a Relation&lt;T&gt;.
        /// </summary>
        public int CompareTo(object o)
        {
            Relation<T> other = (Relation<T>)o;
            int res = Child.CompareTo(other.Child);
            if (res == 0)
                res = Parent.CompareTo(other.Parent);
            return res;
        }

        public override string ToString()
        {
            return $"{Child} - {Parent}";
        }
    }
}
