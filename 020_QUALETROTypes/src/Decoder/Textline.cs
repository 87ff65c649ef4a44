/*
 * Defines the TextLine pipeline module, which keeps a list of downstream modules in Outs and can
 * connect its output only to VideoPanel modules. Formatting, equality, hashing and cloning each
 * start from the ModuleBase<TextLineSettings> behaviour. The only field this class adds is Outs.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using ServiceStack;

using System.Globalization;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// The Textline Pipeline module.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api(Description = @"The Textline Pipeline module.")]
    public partial class TextLine : ModuleBase<TextLineSettings>, IVideoSource, IOutModules
    {
        #region Members

        /// <summary>
        /// Gets a collection of Modules of the downward chain (outputs).
        /// </summary>
        [DataMember]
        [ApiMember(Name = "Outs", Description = "A collection of modules connected at the output of this module. The TextLine.Outs can be one or many VideoPanel modules.", AllowMultiple = true)]
        public List<IModule> Outs { get; set; } = new List<IModule>();

        #endregion // Members

        #region Util Methods

        #region Object override
        public override string ToString()
        {
            var result = base.ToString();
            // A null Outs counts as zero outputs, so a module with two outputs reads "Outputs (2)
            // = ..." and an unset list reads "Outputs (0) = ...".
            var moduleCount = Outs?.Count ?? 0;
                result += String.Format(CultureInfo.InvariantCulture, $"Outputs ({moduleCount}) = {FormatIDsFromModuleCollection(Outs)}");

            return result;
        }

        public static bool operator ==(TextLine left, TextLine right)
        {
            // Check for ReferenceEquals(left, right)
            // then check for null, then defer to the left.Equals(right).
            return ReferenceEquals(left, right)
                || ((object)left != null && left.Equals(right));
        }

        public static bool operator !=(TextLine left, TextLine right)
        {
            // Delegate to the == operator above.
            return !(left == right);
        }

        public override bool Equals(Object obj) => Equals(obj as TextLine);

         public override bool Equals(IModule other) => Equals(other as TextLine);

        /// <summary>
        /// The reference check comes first, so comparing an instance with itself returns true
        /// without reaching base.Equals.
        /// </summary>
        public bool Equals(TextLine other)
        {
            // Check for ReferenceEquals(this, other)
            // then check for null, then defer checks to the base classes.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if ((object)other == null)
            {
                return false;
            }

            // Equality rests entirely on base.Equals, because this method compares no member of
            // its own, not even Outs.
            return base.Equals(other);
        }

        /// <summary>
        /// The hash comes from the base, which keeps it consistent with Equals also deferring to
        /// the base.
        /// </summary>
        public override Int32 GetHashCode() => base.GetHashCode();

        #endregion // Object override

        #region ICloneable

        public override object DeepClone()
        {
            // Hands a fresh TextLine to the inherited DeepClone overload that takes the target
            // instance.
            return DeepClone(new TextLine());
        }

        #endregion // ICloneable

        /// <summary>
        /// Only the Out endpoint connects, and only to the exact VideoPanel type, so In and every
        /// other module type return false.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType) => ((endPoint == ModuleEndpoint.Out) && (moduleType == typeof(VideoPanel)));

        #endregion // Util Methods
    }
}
