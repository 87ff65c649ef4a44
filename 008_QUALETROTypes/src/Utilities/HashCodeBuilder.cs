namespace QUALETRO.Types.Utilities
{
    /// <summary>
    /// Each Add rotates the running hash left by 2 bits and adds the item's hash, so the order of
    /// Add calls changes the result. A null item adds 0 but still rotates. Add returns the builder,
    /// so calls can be chained.
    /// </summary>
    public class HashCodeBuilder
    {
        private int hash;

        public HashCodeBuilder(int initialHashCode = 0)
        {
            hash = initialHashCode;
        }

        public int Hash => hash;

        /// <summary>
        /// Lets a builder be returned directly where an int is expected.
        /// </summary>
        public static implicit operator int(HashCodeBuilder hashCodeBuilder) => hashCodeBuilder.hash;

        /// <summary>
        /// Lets a builder be started from an int, as in HashCodeBuilder builder = 0.
        /// </summary>
        public static implicit operator HashCodeBuilder(int initialHashCode) => new HashCodeBuilder(initialHashCode);

        public HashCodeBuilder Add(object obj)
        {
            hash = ((hash << 2) | (hash >> (32 - 2))) + (obj != null ? obj.GetHashCode() : 0);
            return this;
        }

        /// <summary>
        /// A null array adds nothing. A null element still rotates and adds 0.
        /// </summary>
        public HashCodeBuilder Add(object[] objects)
        {
            if (objects != null)
            {
                foreach (var obj in objects)
                {
                    hash = ((hash << 2) | (hash >> (32 - 2))) + (obj != null ? obj.GetHashCode() : 0);
                }
            }

            return this;
        }

        public HashCodeBuilder Add(int integer)
        {
            hash = ((hash << 2) | (hash >> (32 - 2))) + integer.GetHashCode();
            return this;
        }

        public HashCodeBuilder Add(long longInteger)
        {
            hash = ((hash << 2) | (hash >> (32 - 2))) + longInteger.GetHashCode();
            return this;
        }

        public HashCodeBuilder Add(double doubleNumber)
        {
            hash = ((hash << 2) | (hash >> (32 - 2))) + doubleNumber.GetHashCode();
            return this;
        }

        public HashCodeBuilder Add(string stringValue)
        {
            hash = ((hash << 2) | (hash >> (32 - 2))) + (stringValue != null ? stringValue.GetHashCode() : 0);
            return this;
        }
    }
}
