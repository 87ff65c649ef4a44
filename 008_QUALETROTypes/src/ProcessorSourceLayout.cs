using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Processor source layout.
    /// </summary>
    [DataContract]
    public class ProcessorSourceLayout
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProcessorSourceLayout()
        {
            // Items starts empty, so a layout built in code can be filled without a null check.
            Items = new List<ProcessorSourceLayoutItem>();
        }

        /// <summary>
        /// Gets or sets the description for the layout.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the layout id.
        /// </summary>
        [DataMember]
        public string LayoutID { get; set; }

        /// <summary>
        /// Gets or sets the work surface size.
        /// </summary>
        [DataMember]
        public Size WorkSurfaceSize { get; set; }

        /// <summary>
        /// Gets or sets the list of items for the layout.
        /// </summary>
        [DataMember]
        public List<ProcessorSourceLayoutItem> Items { get; set; }
    }

    /// <summary>
    /// Represents an item  (Video Clip or other assets) in a processor layout
    /// </summary>
    [DataContract]
    public class ProcessorSourceLayoutItem
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProcessorSourceLayoutItem()
        {
        }

        /// <summary>
        /// Gets or sets the item id. The item Id is a concatenation of an incremental number + '.' + GUID, ex: 1.01234567-89ab-cdef-0123-456789abcdef
        /// </summary>
        [DataMember]
        public string ItemID { get; set; }

        /// <summary>
        /// Gets or sets the item bounds.
        /// </summary>
        [DataMember]
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Gets or sets the item's visual depth. All items in a layout possess a ZOrder value that is in the range [0..N-1]
        /// where 0 is always on top, and N-1 is the farthest back inside the layout.
        /// This value instructs devices how to calculate the actual z-buffer or drawing level of the item.
        /// </summary>
        [DataMember]
        public int ZOrder {get;set;}

        /// <summary>
        /// Determines whether the specified values are equal.
        /// </summary>
        /// <param name="value1">First item</param>
        /// <param name="value2">Second item</param>
        /// <returns>True if both are equal, false otherwise.</returns>
        public static bool operator == (ProcessorSourceLayoutItem value1, ProcessorSourceLayoutItem value2) {
            // This also covers both sides being null. The object casts below avoid calling this
            // operator recursively.
            if (object.ReferenceEquals(value1, value2))
                return true;

            if ((object)value1 == null || (object)value2 == null)
                return false;

            return value1.Equals(value2);
        }

        /// <summary>
        /// Determines whether the specified values are not equal.
        /// </summary>
        /// <param name="value1">First item</param>
        /// <param name="value2">Second item</param>
        /// <returns>True if both are not equal, false otherwise.</returns>
        public static bool operator != (ProcessorSourceLayoutItem value1, ProcessorSourceLayoutItem value2) {
            return !(value1 == value2);
        }

        /// <inheritdoc />
        public override bool Equals(object obj){
            return Equals(obj as ProcessorSourceLayoutItem);
        }

        /// <inheritdoc />
        public bool Equals(ProcessorSourceLayoutItem other){
            if ((object)other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            // An exact type match is required, so a derived item never equals a base item with the
            // same values.
            if (this.GetType() != other.GetType())
                return false;

            // Items are equal only when ID, bounds and ZOrder all match. Bounds is compared with
            // the Rectangle type's own == operator.
            return (ItemID == other.ItemID) &&
            (Bounds == other.Bounds) &&
            (ZOrder == other.ZOrder);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // A null ItemID throws here. An item needs an ID before it is hashed, for example as a
            // dictionary key or a HashSet member.
            var result = ItemID.GetHashCode();
            result = ((result << 2) | (result >> 30)) + Bounds?.GetHashCode() ?? 0;
            result = ((result << 2) | (result >> 30)) + ZOrder.GetHashCode();

            return result;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Uses the invariant culture so the text does not vary with the machine's locale.
            return string.Format(CultureInfo.InvariantCulture, "Item ID = {0}, Bounds = [{1}], ZOrder = {2}", ItemID, Bounds, ZOrder);
        }
    }

    /// <summary>
    /// Processor source layout list.
    /// </summary>
    [DataContract]
    public class ProcessorSourceLayoutList
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessorSourceLayoutList()
        {
            // Layouts starts empty, so a list built in code can be filled without a null check.
            Layouts = new List<ProcessorSourceLayout>();
        }

        /// <summary>
        /// Gets or sets the optional description for the layout list.
        /// </summary>
        [DataMember]
        public string Description {get;set;}

        /// <summary>
        /// Gets or sets the minimum acceptable aspect ratio value.
        /// If the surface aspect ratio (width / height) is equal or greater than this value, the d
        /// evice (or app) that is about to start operation with the layout list shall look for
        /// layout choices that have a matching or higher aspect ratio.
        /// For example: if the surface aspect ratio is near 4/3 (VGA, XGA, 960x720) and min and
        /// max aspect ratio values are 16/9 for both, then the device shall look for a layout
        /// that is closest and lower than the intended 16/9 setting.
        /// If values are 16/9 min and 4/3 max and the device wants to keep 4/3 aspect ratio
        /// then any layout that is closest and higher can be used.
        /// Both min and max values provide how the user wants to stretch the content in order to
        /// maintain the picture's aspect ratio without undesired squeezing
        /// </summary>
        [DataMember]
        public double MinimumAspectRatio {get;set;}

        /// <summary>
        /// Gets or sets the maximum acceptable aspect ratio value.
        /// Both min and max values provide how the user wants to stretch the content in order to
        /// maintain the picture's aspect ratio without undesired squeezing
        /// </summary>
        [DataMember]
        public double MaximumAspectRatio {get;set;}

        /// <summary>
        /// Gets or sets the list of layouts.
        /// </summary>
        [DataMember]
        public List<ProcessorSourceLayout> Layouts {get;set;}
    }
}
