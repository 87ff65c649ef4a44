using ServiceStack;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
	/// <summary>
	/// A connector with input information and DisplayPort output information. Neither is set by
	/// default, so both may be null.
	/// </summary>
	[DataContract]
	[System.Serializable]
	public class DisplayPortConnectors
		: Connectors
	{
		/// <summary>
		/// Gets or sets the information.
		/// </summary>
		/// <value>
		/// The information.
		/// </value>
		[DataMember]
		public InputInformation InputInfo { get; set; }

		/// <summary>
		/// Gets or sets the output information.
		/// </summary>
		/// <value>
		/// The output information.
		/// </value>
		[DataMember]
		public DisplayPortOutputInformation OutputInfo { get; set; }
	}
}
