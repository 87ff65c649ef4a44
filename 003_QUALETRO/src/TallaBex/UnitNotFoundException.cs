using System;

namespace TallaBex
{
    /// <summary>
    /// No unit of the given type answers at the given address.
    /// </summary>
    public class UnitNotFoundException : Exception
    {
        public UnitNotFoundException(string unitTypeUrn, Uri uri)
            : base(string.Format("No unit of type {0} was found at {1}", unitTypeUrn, uri))
        {
            UnitTypeUrn = unitTypeUrn;
            Uri = uri;
        }

        public string UnitTypeUrn { get; private set; }
        public Uri Uri { get; private set; }
    }
}
