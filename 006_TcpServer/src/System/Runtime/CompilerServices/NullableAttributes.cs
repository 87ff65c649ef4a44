namespace System.Runtime.CompilerServices
{
#pragma warning disable CS9113 // Parameter is unread.

    // Copies of the attribute definitions are embedded here
    // in order to support targeting frameworks that do not
    // natively offer nullable ref type analysis. This addresses
    // the issue noted here:
    // https://learn.microsoft.com/en-us/aspnet/core/fundamentals/aot/?view=aspnetcore-9.0#attributes-used-for-nullable-reference-types-analysis

    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Property |
        AttributeTargets.Field |
        AttributeTargets.Event |
        AttributeTargets.Parameter |
        AttributeTargets.ReturnValue |
        AttributeTargets.GenericParameter,
        AllowMultiple = false,
        Inherited = false)]
    [Microsoft.CodeAnalysis.Embedded]
    sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// One flag per type position in the signature; a single byte applies to all positions.
        /// </summary>
        public readonly byte[] NullableFlags;

        /// <summary>
        /// Short form for when every position shares the same flag.
        /// </summary>
        public NullableAttribute(byte article) => NullableFlags = new byte[] { article };
        public NullableAttribute(byte[] article) => NullableFlags = article;
    }

    /// <summary>
    /// Sets the default nullability for members of the marked scope, so the attribute does not have
    /// to repeat on each one.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Struct |
        AttributeTargets.Method |
        AttributeTargets.Interface |
        AttributeTargets.Delegate,
        AllowMultiple = false,
        Inherited = false)]
    [Microsoft.CodeAnalysis.Embedded]
    sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Default nullable flag for members that have no NullableAttribute of their own.
        /// </summary>
        public readonly byte Flag;

        public NullableContextAttribute(byte b) => Flag = b;
    }
#pragma warning restore CS9113 // Parameter is unread.
}
