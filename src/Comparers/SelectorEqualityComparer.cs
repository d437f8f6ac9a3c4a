/*
 * Treats two values of TSource as equal when keys projected from them by a selector are equal
 * under a key comparer, so sets, dictionaries and distinct queries can match items by a chosen
 * key.
 */
namespace Comparers
{
    internal class SelectorEqualityComparer<TSource, TKey> : System.Collections.Generic.IEqualityComparer<TSource>
        {
        private readonly System.Func<TSource, TKey> selector;
        
        private readonly System.Collections.Generic.IEqualityComparer<TKey> comparer;
        
        public SelectorEqualityComparer(System.Func<TSource, TKey> selector) : this(selector, null)
            {
            }
        
        public SelectorEqualityComparer(System.Func<TSource, TKey> selector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
            {
            if (selector == null)
                {
                throw new System.ArgumentNullException(StringTable.GetString(2300));
                }
            
            // A null comparer falls back to the default equality comparer for TKey, which is what
            // the one-argument constructor relies on.
            this.comparer = comparer ?? System.Collections.Generic.EqualityComparer<TKey>.Default;
            this.selector = selector;
            }
        
        public bool Equals(TSource x, TSource y)
            {
            // Two nulls count as equal and a null never equals a non-null, so the selector is only
            // called on non-null values.
            if (x == null && y == null)
                {
                return true;
                }
            
            if (x == null || y == null)
                {
                return false;
                }
            
            return comparer.Equals(selector(x), selector(y));
            }
        
        public int GetHashCode(TSource obj)
            {
            if (obj == null)
                {
                throw new System.ArgumentNullException(StringTable.GetString(2324));
                }
            
            // Hashing the same projected key that Equals compares gives sources with equal keys
            // equal hash codes.
            return comparer.GetHashCode(selector(obj));
            }
    }
}
