/*
 * Represents an optional value as a sequence of zero or one items, so callers read it with foreach
 * or LINQ.
 */
using System.Collections;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Models
{
    public class Option<T> : IEnumerable<T>
    {
        private Option(T[] data)
        {
            _data = data;
        }
        /// <summary>
        /// A null element still counts as one item.
        /// </summary>
        public static Option<T> Create(T element) => new Option<T>(new T[] {element});

        public static Option<T> CreateEmpty() => new Option<T>(new T[0]);
        private readonly T[] _data;

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)_data).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
