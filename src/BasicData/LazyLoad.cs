/*
 * Defers a factory call until Value is first read, then caches the result or the thrown exception
 * so later reads return or rethrow it without calling the factory again; the optional lock lets
 * one caller create while others wait. The collection wrapper pairs a target collection with lazy
 * elements, and its first evaluation forces them all, appends the results and empties the list.
 * Implicit conversions let a collection and a wrapper stand in for each other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Obrotro.GroupPolicy.ToStudioLib.Log;

namespace Obrotro.GroupPolicy.ToStudioUI.BasicData
{
    /// <summary>
    ///     Provides lazy-loading for a value.
    /// </summary>
    public sealed class LazyLoad<T>
    {
        private readonly object _creationLock = new object();
        private readonly Func<T> _create;

        private readonly bool _isThreadSafe;
        /// <summary>
        /// Wrapped in ValueHolder because a volatile field cannot have an unconstrained generic
        /// type; null until the factory has returned.
        /// </summary>
        private volatile ValueHolder _value;
        private volatile Exception _exception;
        /// <summary>
        /// Set last, in the finally of CreateValue, so a reader that sees it true through the
        /// volatile read also sees _value or _exception written before it.
        /// </summary>
        private volatile bool _isCreated;

        public LazyLoad(Func<T> create, bool isThreadSafe = true)
        {
            _create = create;
            _isThreadSafe = isThreadSafe;
        }

        public bool IsValueCreated => _isCreated;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Value
        {
            get
            {
                if (!IsValueCreated)
                {
                    CreateValueWithThreadingMode();
                }

                // Callers that skipped creation after another caller failed, including those that
                // waited on the lock, rethrow the cached exception here; the caller whose factory
                // threw leaves through CreateValue.
                if (_exception != null) // NOT DEAD CODE!!!
                {
                    throw _exception;
                }

                return _value.Value;
            }
        }

        private void CreateValueWithThreadingMode()
        {
            if (_isThreadSafe)
            {
                lock (_creationLock)
                {
                    // Checked again under the lock so callers queued behind the first creator do
                    // not run the factory again.
                    if (!IsValueCreated)
                    {
                        CreateValue();
                    }
                }
            }
            else
            {
                // Without the lock, concurrent first reads can each run the factory.
                CreateValue();
            }
        }

        private void CreateValue()
        {
            try
            {
                _value = new ValueHolder(_create.Invoke());
            }
            catch (Exception ex)
            {
                PreserveStackTrace(ex);
                _exception = ex;
                throw;
            }
            finally
            {
                _isCreated = true;
            }
        }

        private static void PreserveStackTrace(Exception exception)
        {
            Tracer.TraceInformation(exception.Message);
            // Invokes the non-public PrepForRemoting where the runtime has it, so the later throw
            // _exception in Value keeps the original stack trace; if the method is absent, the
            // call is skipped.
            typeof(Exception).GetMethod("PrepForRemoting", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(exception, null);
        }

        private sealed class ValueHolder
        {
            public ValueHolder(T value)
            {
                Value = value;
            }

            public T Value { get; }
        }
    }

    public static class LazyCollectionWrapper
    {
        public static LazyCollectionWrapper<TCollection, TElement> Create<TCollection, TElement>(IEnumerable<LazyLoad<TElement>> lazies)
            where TCollection : ICollection<TElement>, new()
        {
            return Create(new TCollection(), lazies);
        }

        public static LazyCollectionWrapper<TCollection, TElement> Create<TCollection, TElement>(TCollection collection, IEnumerable<LazyLoad<TElement>> lazies)
            where TCollection : ICollection<TElement>
        {
            return new LazyCollectionWrapper<TCollection, TElement>(collection, lazies);
        }
    }

    public class LazyCollectionWrapper<TCollection, TElement>
        where TCollection : ICollection<TElement>
    {
        private readonly TCollection _collection;
        private readonly IList<LazyLoad<TElement>> _lazyCollection;

        public LazyCollectionWrapper(TCollection collection)
            : this(collection, Enumerable.Empty<LazyLoad<TElement>>())
        {
        }

        public LazyCollectionWrapper(TCollection collection, IEnumerable<LazyLoad<TElement>> lazies)
        {
            _collection = collection;
            // Copies the lazies once so the source sequence is enumerated only here.
            _lazyCollection = new List<LazyLoad<TElement>>(lazies);
        }

        public static implicit operator TCollection(LazyCollectionWrapper<TCollection, TElement> from)
        {
            // A null wrapper converts to default(TCollection).
            return from != null ? from.Evaluated : default(TCollection);
        }

        public static implicit operator LazyCollectionWrapper<TCollection, TElement>(TCollection from)
        {
            return new LazyCollectionWrapper<TCollection, TElement>(from);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TCollection Evaluated => Evaluate();

        private TCollection Evaluate()
        {
            if (_lazyCollection.Any())
            {
                // ToList forces every lazy before anything is added, so if one throws, the
                // collection stays unchanged and the list is kept. A collection of 2 items with 3
                // lazies holds 5 after this.
                foreach (var element in EvaluateAllLazies().ToList())
                {
                    _collection.Add(element);
                }

                // Clearing lets later evaluations return the collection without adding the
                // elements again.
                _lazyCollection.Clear();
            }

            return _collection;
        }

        private IEnumerable<TElement> EvaluateAllLazies()
        {
            return _lazyCollection.Select(lazy => lazy.Value);
        }
    }
}
