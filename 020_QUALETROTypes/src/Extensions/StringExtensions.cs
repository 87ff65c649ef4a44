using System;

namespace QUALETRO.Types.Extensions
{
	/// <summary>
	/// Adds convenience syntax to the string type.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// Overload of <see cref="String.Equals(string, string)"/> that considers
		/// both empty string and null string as equal.
		/// </summary>
		/// <param name="value1">The string to evaluate.</param>
		/// <param name="value2">The string to compare to <c>value1</c>.</param>
		/// <returns><c>True</c> if <c>value1</c> is non null and equal to <c>value2</c>, or <c>value1</c> and <c>value2</c> are both null or empty. Otherwise, <c>false</c>.</returns>
		public static bool EqualIgnoreNullOrEmpty( this String value1, String value2 )
		{
			// Null and "" count as equal, e.g. (null, "") gives true. Otherwise the comparison is
			// ordinal and case-sensitive, so "a" and "A" differ.
			return ( String.IsNullOrEmpty( value1 ) && String.IsNullOrEmpty( value2 ) ) || ( String.Equals( value1, value2 ) );
		}
	}
}
