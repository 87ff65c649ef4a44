/*
 * Reads two custom attributes placed on enum members. GetStringValue returns the text of an
 * EnumValue attribute, falling back to the member name. GetModuleType returns the type given in a
 * ProtocolSettings attribute, or null if there is none. Both look up the field whose name matches
 * the value's ToString.
 */
using System;
using System.Reflection;

namespace QUALETRO.Types.Extensions
{
    public static class EnumExtensions
    {
        public static string GetStringValue(this Enum value)
        {
            var result = value.ToString();
            var type = value.GetType();
            // A value that is not a single named member, such as a combined flags value or an
            // undefined number, has no matching field. The lookup then gives null and the method
            // falls back to ToString.
            var fieldInfo = type.GetField(result);
            var attribs = fieldInfo?.GetCustomAttributes(typeof(EnumValue), false) as EnumValue[];
            if (attribs?.Length > 0)
            {
                result = attribs[0].Value;
            }
            return result;
        }

        /// <summary>
        /// Only the first ProtocolSettings attribute is used. A member without one, or a value with
        /// no matching field, gives null.
        /// </summary>
        public static Type GetModuleType(this Enum value)
        {
            var result = value.ToString();
            var type = value.GetType();
            var fieldInfo = type.GetField(result);
            var attribs = fieldInfo?.GetCustomAttributes(typeof(ProtocolSettings), false) as ProtocolSettings[];
            if (attribs?.Length > 0)
            {
                return attribs[0].ProtocolType;
            }
            return null;
        }
    }

    public class EnumValue : Attribute
    {
        public EnumValue(string value)
        {
            Value = value;
        }
        public string Value { get; private set; }
    }

    public class ProtocolSettings : Attribute
    {
        public ProtocolSettings(Type protocolType)
        {
            ProtocolType = protocolType;
        }
        public Type ProtocolType { get; private set; }
    }
}
