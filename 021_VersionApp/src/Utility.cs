/*
 * Loads a list of catalogue entries from an XML file and exposes them to foreach and LINQ. Each
 * Item element becomes one ItemInformation, and the object is its own enumerator, so all
 * enumerations share one position.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;

namespace VersionApp
{
    public class Utility : IEnumerator, IEnumerable
    {
        /// <summary>
        /// Only Name, Version, Size and WebPath are filled from the XML; the other fields stay
        /// null.
        /// </summary>
        public struct ItemInformation
        {
            public string Name;
            public string Version;
            public string OS;
            public string WebPath;
            public string Size;
            public string MBID;   
            public string VIDDID;
            public string Description;
        };

        private List<ItemInformation> _utilities;
        private int _position;

        public Utility()
        {
            _utilities = new List<ItemInformation>();
            _position = -1;
            InitializeXmlUtility("LU_LMU.xml");
        }

        public Utility(string filename)
        {
            _utilities = new List<ItemInformation>();
            _position = -1;
            InitializeXmlUtility(filename);
        }

        private void InitializeXmlUtility(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(filename);

            XmlNodeList itemNodes = doc.GetElementsByTagName("Item");
            foreach(XmlNode item in itemNodes)
            {
                ItemInformation itemInfo = new ItemInformation();
                // Fields are taken by child position, not element name: first child is Name,
                // second Version, third Size, fourth WebPath.
                itemInfo.Name = item.ChildNodes[0].InnerText;
                itemInfo.Version = item.ChildNodes[1].InnerText;
                itemInfo.Size = item.ChildNodes[2].InnerText;
                itemInfo.WebPath = item.ChildNodes[3].InnerText;

                _utilities.Add(itemInfo);
            }
        }

        #region IEnumerator implementation
        object IEnumerator.Current
        {
            get { return Current; }
        }

        public ItemInformation Current
        {
            get
            {
                try
                {
                    return _utilities[_position];
                }
                catch(IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }

        public bool MoveNext()
        {
            // Advances before testing, so from the initial -1 the first call selects index 0; with
            // two items the calls return true, true, then false.
            return ++_position < _utilities.Count;
        }

        public void Reset()
        {
            _position = -1;
        }
        #endregion
        #region IEnumerable Implementation
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Returns this same instance, so a second pass starts where the previous one stopped
        /// unless Reset is called first.
        /// </summary>
        public Utility GetEnumerator()
        {
            return this;
        }
        #endregion
    }
}
