using System;

namespace QUALETRO.Types
{
    /// <summary>
    /// Names the member of an enum that stands for a value that can't be determined.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public class EnumMemberExAttribute : Attribute
    {
        public object DefaultValue { get; set; }
    }
}
