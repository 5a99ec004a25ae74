/*
 * An edge from a start vertex to an end vertex carrying a value of type E. Equality and hashing
 * use only the two endpoints, so edges with the same start and end are equal whatever their Data.
 */
using System;

    public struct Edge<T, E>
        where T : IEquatable<T>
    {
        public E Data
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = (Edge<T, E>)obj;
            return other.start.Equals(start) && other.end.Equals(end);
        }

        public T Start
        {
            get
            {
                return start;
            }
        }

        public T End
        {
            get
            {
                return end;
            }
        }

        T start;
        T end;

        /// <summary>
        /// Calling this() zero-initializes the struct, which lets the constructor use the Data
        /// auto-property setter.
        /// </summary>
        internal Edge(T start, T end, E data)
            : this()
        {
            this.start = start;
            this.end = end;
            this.Data = data;
        }
        public override int GetHashCode()
        {
            // XOR gives (a,b) and (b,a) the same hash, but Equals still tells them apart by order.
            return start.GetHashCode() ^ end.GetHashCode();
        }
    }
