/*
 * Declares an empty, sealed attribute that other attributes here are tagged with.
 */
namespace Microsoft.CodeAnalysis;

internal sealed class EmbeddedAttribute : Attribute;
