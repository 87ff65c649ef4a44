/*
 * Reports one temperature sensor: a numeric id, a name, the sensor type and the reading in degrees
 * Celsius. Equality compares all four fields, the hash mixes them in the same order, and DeepClone
 * copies them into a new instance.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;

#pragma warning disable 1591

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class Thermometer : IEquatable<Thermometer>, IDeepCloneable
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// ApiAllowableValues lists the SubDeviceType enum members as the accepted values for Type
        /// in the ServiceStack API description.
        /// </summary>
        [DataMember, ApiMember(Description = "Type of sensor"),
         ApiAllowableValues("Type", typeof(SubDeviceType))]
        public SubDeviceType Type { get; set; }

        [DataMember, ApiMember(Description = "Temperature of the sensor in celsius information")]
        public double Temperature { get; set; }

        public static bool operator ==(Thermometer left, Thermometer right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (left is null || right is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(Thermometer left, Thermometer right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Thermometer);
        }

        public bool Equals(Thermometer other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            // Temperature is compared with == on double, so only an exact match counts, and a NaN
            // reading never equals another instance's NaN.
            return Id == other.Id && Name == other.Name && Type == other.Type &&
                   Temperature == other.Temperature;
        }

        public override int GetHashCode()
        {
            var hash = Id.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Name?.GetHashCode() ?? new();
            hash = ((hash << 2) | (hash >> 30)) + Type.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Temperature.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Copies the four fields into the given target and returns it, so obj must be non-null.
        /// </summary>
        public Thermometer DeepClone(Thermometer obj)
        {
            obj.Id = Id;
            obj.Name = Name;
            obj.Type = Type;
            obj.Temperature = Temperature;
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new());
        }
    }
}
