/*
 * Fixed two- and four-item holders with value equality. The == operator compares items pairwise
 * through object.Equals, Equals delegates to ==, and GetHashCode combines item hashes so that
 * tuples comparing equal hash alike. Unpack passes the items to a caller's delegate in order.
 */
using System;


namespace Eppy
{
    /// <summary>
    /// Items are set only in the constructor and have no setters, so a tuple used as a dictionary
    /// key keeps its hash as long as its items' own hashes do not change.
    /// </summary>
    public sealed class Tuple<T1, T2>
    {
        private readonly T1 item1;
        private readonly T2 item2;

        public Tuple(T1 item1, T2 item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        public T1 Item1
        {
            get { return item1; }
        }

        public T2 Item2
        {
            get { return item2; }
        }



        public override string ToString()
        {
            return string.Format("Tuple({0}, {1})", Item1, Item2);
        }

        public override int GetHashCode()
        {
            // The seed is 17, the multiplier is 23 and null items contribute 0. For item hashes 1
            // and 2 the result is (17*23+1)*23+2 = 9018. Overflow wraps silently in the default
            // unchecked context.
            var hash = 17;
            hash = hash*23 + (item1 == null ? 0 : item1.GetHashCode());
            hash = hash * 23 + (item2 == null ? 0 : item2.GetHashCode());
            return hash;
        }

        public override bool Equals(object o)
        {
            // Because the class is sealed, the is test accepts only this exact closed generic
            // type, and a null argument fails it and yields false.
            if (!(o is Tuple<T1, T2>))
                return false;
            var other = (Tuple<T1, T2>)o;
            // The cast makes this comparison use the overloaded static operator rather than
            // reference equality.
            return this == other;
        }

        public bool Equals(Tuple<T1, T2> other)
        {
            // A null other reaches the operator's second null check and gives false.
            return this == other;
        }

        public void Unpack(Action<T1,T2> unpackerDelegate)
        {
            unpackerDelegate(Item1, Item2);
        }

        public static bool operator ==(Tuple<T1,T2> a, Tuple<T1,T2> b)
        {
            // Two null references are equal; a null and a non-null reference are not.
            if(ReferenceEquals(a,null))
                return ReferenceEquals(b,null);

            if (ReferenceEquals(b, null))
                return false;

            // A null item on the left with a non-null item on the right fails early. object.Equals
            // below also handles nulls on either side and otherwise calls the left item's Equals.
            if (a.item1 == null && b.item1 != null)
                return false;

            if (a.item2 == null && b.item2 != null)
                return false;

            return object.Equals(a.item1, b.item1) && object.Equals(a.item2, b.item2);
        }

        public static bool operator !=(Tuple<T1, T2> a, Tuple<T1, T2> b)
        {
            return !(a == b);
        }
    }

    public sealed class Tuple<T1, T2, T3, T4>
    {
        private readonly T1 item1;
        private readonly T2 item2;
        private readonly T3 item3;
        private readonly T4 item4;

        public Tuple(T1 item1, T2 item2, T3 item3, T4 item4)
        {
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
            this.item4 = item4;
        }

        public T1 Item1
        {
            get { return item1; }
        }

        public T2 Item2
        {
            get { return item2; }
        }

        public T3 Item3
        {
            get { return item3; }
        }

        public T4 Item4
        {
            get { return item4; }
        }

        /// <summary>
        /// This uses the same 17/23 scheme as the two-item tuple over four items, so the result
        /// depends on item order.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 17;
            hash = hash * 23 + (item1 == null ? 0 : item1.GetHashCode());
            hash = hash * 23 + (item2 == null ? 0 : item2.GetHashCode());
            hash = hash * 23 + (item3 == null ? 0 : item3.GetHashCode());
            hash = hash * 23 + (item4 == null ? 0 : item4.GetHashCode());
            return hash;
        }

        public override bool Equals(object o)
        {
            // The exact type check here and the is test in the two-item class behave alike,
            // because both classes are sealed.
            if (ReferenceEquals(o, null) || o.GetType() != typeof(Tuple<T1, T2, T3, T4>))
                return false;
            Tuple<T1, T2, T3, T4> other = (Tuple<T1, T2, T3, T4>)o;
            return this == other;
        }

        public void Unpack(Action<T1, T2,T3,T4> unpackerDelegate)
        {
            unpackerDelegate(Item1, Item2, Item3, Item4);
        }


        public static bool operator ==(Tuple<T1, T2,T3,T4> a, Tuple<T1, T2,T3,T4> b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);

            if (ReferenceEquals(b, null))
                return false;

            if (a.item1 == null && b.item1 != null)
                return false;

            if (a.item2 == null && b.item2 != null)
                return false;

            if (a.item3 == null && b.item3 != null)
                return false;

            if (a.item4 == null && b.item4 != null)
                return false;

            return object.Equals(a.item1, b.item1) && object.Equals(a.item2, b.item2) && object.Equals(a.item3, b.item3) && object.Equals(a.item4, b.item4);
        }

        public static bool operator !=(Tuple<T1, T2,T3,T4> a, Tuple<T1, T2,T3,T4> b)
        {
            return !(a == b);
        }
    }
}
