/*
 * Gives value tuples of two to eight items of one type LINQ-like Select, Any, All and None, so a
 * fixed set of same-typed values can be mapped or tested without building a collection. Select
 * applies one function to every item and returns a tuple of the same size. Any and All chain the
 * predicate with short-circuit || and &&, and None negates the matching Any overload. Each size
 * has its own overload, so a tuple of nine or more items, or of mixed item types, gets none of
 * them.
 */
using System;

namespace Selrodex.Core
{
    /// <summary>
    /// Every method is static and keeps no state; each call only reads the tuple it is given, which
    /// is passed by value.
    /// </summary>
    public static class ValueTupleExtensions
    {
        //***************************************************************************
        public static (TOut, TOut) Select<TIn, TOut>(this (TIn, TIn) _source,
            Func<TIn, TOut> _selector)
        {
            // Both selector calls run before the result tuple is built, Item1 first; e.g. (2,
            // 5).Select(x => x * 10) returns (20, 50).
            return (_selector(_source.Item1), _selector(_source.Item2));
        }

        //***************************************************************************
        public static (TOut, TOut, TOut) Select<TIn, TOut>(this (TIn, TIn, TIn) _source,
            Func<TIn, TOut> _selector)
        {
            // Arguments are evaluated left to right, so the selector sees Item1, Item2 and Item3
            // in that order, each exactly once; if it throws on Item2, the call on Item1 has
            // already run and no tuple is returned.
            return (_selector(_source.Item1), _selector(_source.Item2),
                _selector(_source.Item3));
        }

        //***************************************************************************
        public static (TOut, TOut, TOut, TOut) Select<TIn, TOut>(this (TIn, TIn, TIn, TIn) _source,
            Func<TIn, TOut> _selector)
        {
            // Same pattern for four items; the output type may differ from the input, e.g. four
            // ints mapped with x => x.ToString() give a tuple of four strings.
            return (_selector(_source.Item1), _selector(_source.Item2),
                _selector(_source.Item3), _selector(_source.Item4));
        }

        //***************************************************************************
        public static (TOut, TOut, TOut, TOut, TOut) Select<TIn, TOut>(this (TIn, TIn, TIn, TIn, TIn) _source,
            Func<TIn, TOut> _selector)
        {
            // A null selector throws NullReferenceException on its first call, before any result
            // exists.
            return (_selector(_source.Item1), _selector(_source.Item2),
                _selector(_source.Item3), _selector(_source.Item4),
                _selector(_source.Item5));
        }

        //***************************************************************************
        public static (TOut, TOut, TOut, TOut, TOut, TOut) Select<TIn, TOut>(this (TIn, TIn, TIn, TIn, TIn, TIn) _source,
            Func<TIn, TOut> _selector)
        {
            // Six selector calls, one per item, in order; nothing is cached, so an expensive
            // selector costs six full evaluations.
            return (_selector(_source.Item1), _selector(_source.Item2),
                _selector(_source.Item3), _selector(_source.Item4),
                _selector(_source.Item5), _selector(_source.Item6));
        }

        //***************************************************************************
        public static (TOut, TOut, TOut, TOut, TOut, TOut, TOut) Select<TIn, TOut>(this (TIn, TIn, TIn, TIn, TIn, TIn, TIn) _source,
            Func<TIn, TOut> _selector)
        {
            // Seven items: the selector is applied to Item1 through Item7 in order, and the
            // results keep those positions.
            return (_selector(_source.Item1), _selector(_source.Item2),
                _selector(_source.Item3), _selector(_source.Item4),
                _selector(_source.Item5), _selector(_source.Item6),
                _selector(_source.Item7));
        }

        //***************************************************************************
        public static (TOut, TOut, TOut, TOut, TOut, TOut, TOut, TOut) Select<TIn, TOut>(this (TIn, TIn, TIn, TIn, TIn, TIn, TIn, TIn) _source,
            Func<TIn, TOut> _selector)
        {
            // An eight-item tuple keeps its last item in a nested rest tuple, but Item8 reads
            // through to it, so this overload maps it like the smaller ones.
            return (_selector(_source.Item1), _selector(_source.Item2),
                _selector(_source.Item3), _selector(_source.Item4),
                _selector(_source.Item5), _selector(_source.Item6),
                _selector(_source.Item7), _selector(_source.Item8));
        }

        //***************************************************************************
        public static bool Any<TSource>(this (TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Short-circuits: if the predicate is true for Item1, Item2 is never tested; e.g. (3,
            // 0).Any(x => x > 1) calls it once and returns true.
            return _predicate(_source.Item1) || _predicate(_source.Item2);
        }

        //***************************************************************************
        public static bool Any<TSource>(this (TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Stops at the first true item; e.g. (1, 2, 3).Any(x => x > 1) tests 1 (false), then 2
            // (true), and never tests 3.
            return _predicate(_source.Item1) || _predicate(_source.Item2) || _predicate(_source.Item3);
        }

        //***************************************************************************
        public static bool Any<TSource>(this (TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Returns false only after the predicate has run on all four items and returned false
            // for each.
            return _predicate(_source.Item1) || _predicate(_source.Item2) || _predicate(_source.Item3) || _predicate(_source.Item4);
        }

        //***************************************************************************
        public static bool Any<TSource>(this (TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Side effects of the predicate happen only for the items up to and including the
            // first match.
            return _predicate(_source.Item1) || _predicate(_source.Item2) || _predicate(_source.Item3) || _predicate(_source.Item4) || _predicate(_source.Item5);
        }

        //***************************************************************************
        public static bool Any<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Six-item form of the same left-to-right test that stops at the first true item.
            return _predicate(_source.Item1) || _predicate(_source.Item2) || _predicate(_source.Item3) || _predicate(_source.Item4) || _predicate(_source.Item5) || _predicate(_source.Item6);
        }

        //***************************************************************************
        public static bool Any<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Seven items, tested in order until one passes.
            return _predicate(_source.Item1) || _predicate(_source.Item2) || _predicate(_source.Item3) || _predicate(_source.Item4) || _predicate(_source.Item5) || _predicate(_source.Item6) || _predicate(_source.Item7);
        }

        //***************************************************************************
        public static bool Any<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Item8 is tested last, and only when Item1 to Item7 all fail.
            return _predicate(_source.Item1) || _predicate(_source.Item2) || _predicate(_source.Item3) || _predicate(_source.Item4) || _predicate(_source.Item5) || _predicate(_source.Item6) || _predicate(_source.Item7) || _predicate(_source.Item8);
        }

        //***************************************************************************
        public static bool All<TSource>(this (TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Short-circuits on the first false: if Item1 fails, Item2 is never tested.
            return _predicate(_source.Item1) && _predicate(_source.Item2);
        }

        //***************************************************************************
        public static bool All<TSource>(this (TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // e.g. (1, 2, 3).All(x => x < 2) tests 1 (true), then 2 (false), returns false and
            // never tests 3.
            return _predicate(_source.Item1) && _predicate(_source.Item2) && _predicate(_source.Item3);
        }

        //***************************************************************************
        public static bool All<TSource>(this (TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Returns true only after all four items were tested and each one passed.
            return _predicate(_source.Item1) && _predicate(_source.Item2) && _predicate(_source.Item3) && _predicate(_source.Item4);
        }

        //***************************************************************************
        public static bool All<TSource>(this (TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Five items, tested in order until the first failure.
            return _predicate(_source.Item1) && _predicate(_source.Item2) && _predicate(_source.Item3) && _predicate(_source.Item4) && _predicate(_source.Item5);
        }

        //***************************************************************************
        public static bool All<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Six-item form of the same stop-at-first-false test.
            return _predicate(_source.Item1) && _predicate(_source.Item2) && _predicate(_source.Item3) && _predicate(_source.Item4) && _predicate(_source.Item5) && _predicate(_source.Item6);
        }

        //***************************************************************************
        public static bool All<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Seven items; a false result means at least one item failed, and the items after it
            // were never tested.
            return _predicate(_source.Item1) && _predicate(_source.Item2) && _predicate(_source.Item3) && _predicate(_source.Item4) && _predicate(_source.Item5) && _predicate(_source.Item6) && _predicate(_source.Item7);
        }

        //***************************************************************************
        public static bool All<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Item8 is tested only when Item1 to Item7 all pass.
            return _predicate(_source.Item1) && _predicate(_source.Item2) && _predicate(_source.Item3) && _predicate(_source.Item4) && _predicate(_source.Item5) && _predicate(_source.Item6) && _predicate(_source.Item7) && _predicate(_source.Item8);
        }

        //***************************************************************************
        public static bool None<TSource>(this (TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Calls the two-item Any, so the result is true only when the predicate is false for
            // both items, and testing stops at the first item that matches.
            return !Any(_source, _predicate);
        }

        //***************************************************************************
        public static bool None<TSource>(this (TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Overload resolution picks the Any of the same size as this tuple's static type; e.g.
            // (1, 2, 3).None(x => x > 2) tests all three and returns false because 3 matches.
            return !Any(_source, _predicate);
        }

        //***************************************************************************
        public static bool None<TSource>(this (TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Four items: true only if the predicate rejects every one of them.
            return !Any(_source, _predicate);
        }

        //***************************************************************************
        public static bool None<TSource>(this (TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Five-item form; it inherits Any's short-circuit, so items after the first match are
            // not tested.
            return !Any(_source, _predicate);
        }

        //***************************************************************************
        public static bool None<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Six items, negating the six-item Any.
            return !Any(_source, _predicate);
        }

        //***************************************************************************
        public static bool None<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Seven items, negating the seven-item Any.
            return !Any(_source, _predicate);
        }

        //***************************************************************************
        public static bool None<TSource>(this (TSource, TSource, TSource, TSource, TSource, TSource, TSource, TSource) _source, Func<TSource, bool> _predicate)
        {
            // Eight items; true only after all eight were tested and none matched.
            return !Any(_source, _predicate);
        }
    }
}
