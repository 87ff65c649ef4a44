/*
 * Represents a frame rate as an integer fraction that starts at 0/1, with equality on the stored
 * numerator and denominator and ordering on their quotient. Equality and hashing compare the two
 * integers as stored, so 60/2 and 30/1 are not equal even though neither is less than the other.
 * The ordering operators treat a zero denominator as larger than any rate with a nonzero one,
 * AsInt reports it as -1, and ToString then prints the raw fraction instead of a quotient.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class FrameRate : IDeepCloneable, IEquatable<FrameRate>
    {
        public FrameRate()
        {
            Numerator = 0;
            Denominator = 1;
        }

        [DataMember]
        [ApiMember(Description = "Numerator for calculating the framerate")]
        public int Numerator { get; set; }

        [DataMember]
        [ApiMember(Description = "Denominator for calculating the framerate")]
        public int Denominator { get; set; }

        public static bool operator ==(FrameRate left, FrameRate right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(FrameRate left, FrameRate right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The division is done in double so that fractions such as 30000/1001 keep their decimals;
        /// both operands are read directly, so neither may be null.
        /// </summary>
        public static bool operator <(FrameRate left, FrameRate right)
        {
            // A left side with a zero denominator is treated as infinite and so is never less than
            // anything.
            if (left.Denominator == 0)
            {
                return false;
            }

            if (right.Denominator == 0)
            {
                return true;
            }

            return ((double)left.Numerator / left.Denominator < (double)right.Numerator / right.Denominator);
        }

        public static bool operator >(FrameRate left, FrameRate right)
        {
            // Mirrors the less-than operator: a zero denominator on the left counts as infinite
            // and is greater.
            if (left.Denominator == 0)
            {
                return true;
            }

            if (right.Denominator == 0)
            {
                return false;
            }

            return ((double)left.Numerator / left.Denominator > (double)right.Numerator / right.Denominator);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FrameRate);
        }

        public bool Equals(FrameRate other)
        {
            if (ReferenceEquals(other, null))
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

            return Numerator == other.Numerator && Denominator == other.Denominator;
        }

        public override int GetHashCode()
        {
            int hashcode = Numerator.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + Denominator.GetHashCode();

            return hashcode;
        }

        public override string ToString()
        {
            // With a nonzero denominator the quotient is printed with two decimals instead, so
            // 30000/1001 gives 29.97.
            if (Denominator == 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}/{1}", Numerator, Denominator);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0:N2}", (double) Numerator / Denominator);
        }

        public virtual Object DeepClone()
        {
            return new FrameRate
            {
                Numerator = Numerator,
                Denominator = Denominator
            };
        }

        public double AsDouble()
        {
            // Floating-point division gives infinity or NaN for a zero denominator instead of
            // throwing an exception.
            return ((double)(Numerator + 0) / (Denominator + 0)); ;
        }

        public int AsInt()
        {
            try
            {
                // Integer division truncates toward zero, so 30000/1001 gives 29.
                return Numerator / Denominator;
            }
            catch (DivideByZeroException)
            {
                // A zero denominator is reported as -1 instead of an exception.
                return -1;
            }
        }
    }
}
