#if NETFRAMEWORK
namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// .NET Framework 4.8 has no public AllowNullAttribute; this gives the [AllowNull] on the
    /// Equals parameters its meaning there: null is an allowed input.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property, Inherited = false)]
    internal sealed class AllowNullAttribute : Attribute
    {
    }
}
#endif
