/*
 * Wraps one shared-memory override entry, held in the internal mcchmOCOVEntry struct, and exposes
 * its fields through read-only internal properties. ToString and WriteXml both build their output
 * from those properties, so the text and XML forms reflect the struct's current contents. ReadXml
 * fills the struct from the same element sequence that WriteXml emits. AllData is not stored as a
 * field; it is rebuilt from srcAllData on every read. The struct field is internal, so code in the
 * assembly can fill it either through ReadXml or by assigning it directly.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using PELRAVEL.CommandCenter.Exceptions;

namespace PELRAVEL.CommandCenter
{
    [Serializable, XmlRoot("OCOVEntry")]
    public class MCCHMOCOVEntry : IXmlSerializable
    {
        /// <summary>
        /// Backing struct read by every property; ReadXml writes into it field by field.
        /// </summary>
        internal MCCHM_SHARED_MEMORY_OCOV_ENTRY mcchmOCOVEntry;

        internal string Name { get { return mcchmOCOVEntry.srcName; } }
        internal string Units { get { return mcchmOCOVEntry.srcUnits; } }
        internal string Format { get { return mcchmOCOVEntry.srcFormat; } }
        internal uint Data { get { return mcchmOCOVEntry.srcData; } }
        internal uint CurrentData { get { 
            return mcchmOCOVEntry.srcCurrentData; 
        } }
        internal uint MinLimit { get { return mcchmOCOVEntry.srcMinLimit; } }
        internal uint MaxLimit { get { return mcchmOCOVEntry.srcMaxLimit; } }
        internal string AllData
        {
            get
            {
                string retVal = string.Empty;
                // Joins srcAllData elements 0 through MaxLimit inclusive with ';', each formatted
                // with the invariant culture, so MaxLimit 2 with values 5, 6, 7 gives "5;6;7".
                // srcAllData must hold at least MaxLimit + 1 elements or the indexer throws, and
                // Convert.ToInt32 throws OverflowException when MaxLimit is above int.MaxValue.
                for (int i = 0; i <= Convert.ToInt32(MaxLimit); i ++)
                {
                    // The first element gets no leading separator.
                    if (i == 0)
                    {
                        retVal += mcchmOCOVEntry.srcAllData[i].ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        retVal += ";" + mcchmOCOVEntry.srcAllData[i].ToString(CultureInfo.InvariantCulture);
                    }
                }
                return retVal;
            }
        }
        internal uint Group { get { return mcchmOCOVEntry.srcGroup; } }
        internal uint Id { get { return mcchmOCOVEntry.srcId; } }
        internal uint Default { get { return mcchmOCOVEntry.srcDefault; } }

        internal MCCHMOCOVEntry()
        {

        }

        public override string ToString()
        {
            string retStr;
            try
            {
                // AllData can throw, so the whole string is built inside the try, and any failure
                // falls back to the type name from object.ToString.
                retStr = "\nName = " + Name + "\nUnits = " + Units + "; RecommendedFormat = " + Format + "; " +
                                       "Group = " + Group.ToString() + "; Id = " + Id.ToString() + 
                                       "\nData = " + Data.ToString() + "; CurrentData = " + CurrentData.ToString() + "; Default = " + Default.ToString() + 
                                         "; MinLimit = " + MinLimit.ToString() + "; MaxLimit = " + MaxLimit.ToString() + 
                                       "\nAllData = " + AllData + "\n";
            }
            catch 
            {
                retStr = base.ToString();
            }
            return retStr;
        }

        #region IXmlSerializable Members

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // The order of these elements is the order ReadXml expects, so changing one side means
            // changing the other.
            writer.WriteElementString("name", Name);
            writer.WriteElementString("units", Units);
            writer.WriteElementString("format", Format);
            writer.WriteElementString("data", Data.ToString());
            writer.WriteElementString("currentData", CurrentData.ToString());
            writer.WriteElementString("minLimit", MinLimit.ToString());
            writer.WriteElementString("maxLimit", MaxLimit.ToString());
            writer.WriteElementString("allData", AllData);
            writer.WriteElementString("group", Group.ToString());
            writer.WriteElementString("id", Id.ToString());
            writer.WriteElementString("default", Default.ToString());
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Steps into the wrapper element; each ReadElementString then requires the named child
            // at exactly this position and throws XmlException on a mismatch, while uint.Parse
            // throws on text that is not an unsigned number.
            reader.ReadStartElement();
            mcchmOCOVEntry.srcName = reader.ReadElementString("name");
            mcchmOCOVEntry.srcUnits = reader.ReadElementString("units");
            mcchmOCOVEntry.srcFormat = reader.ReadElementString("format");
            mcchmOCOVEntry.srcData = uint.Parse(reader.ReadElementString("data"));
            mcchmOCOVEntry.srcCurrentData = uint.Parse(reader.ReadElementString("currentData"));
            mcchmOCOVEntry.srcMinLimit = uint.Parse(reader.ReadElementString("minLimit"));
            mcchmOCOVEntry.srcMaxLimit = uint.Parse(reader.ReadElementString("maxLimit"));
            // allData is read so the reader moves on to group, but its text is not stored, and
            // AllData keeps coming from srcAllData.
            reader.ReadElementString("allData");
            mcchmOCOVEntry.srcGroup = uint.Parse(reader.ReadElementString("group"));
            mcchmOCOVEntry.srcId = uint.Parse(reader.ReadElementString("id"));
            mcchmOCOVEntry.srcDefault = uint.Parse(reader.ReadElementString("default"));
            reader.ReadEndElement();
        }

        /// <summary>
        /// No schema is provided for this type.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        #endregion
    }
}
