using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
	/// <summary>
	/// Holds a single connection state, which is all that equality, hashing and cloning depend on.
	/// </summary>
	[DataContract]
	[Serializable]
	public class ConnectionStateManager
		: IEquatable<ConnectionStateManager>, IDeepCloneable
	{
		/// <summary>
		/// Gets or sets the state of the <see cref="ConnectionState"/>.
		/// </summary>
		/// <value>
		/// The state of the connection.
		/// </value>
		[DataMember]
		public ConnectionState ConnectionState { get; set; } = ConnectionState.None;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionStateManager"/> class.
		/// </summary>
		public ConnectionStateManager()
		{
		}

		/// <summary>
		/// Sets the state of the connection.
		/// </summary>
		/// <param name="connectionState">State of the connection.</param>
		public void SetConnectionState(ConnectionState connectionState)
		{
			// Values outside the enum, such as an integer cast to ConnectionState, are ignored and
			// leave the current state as it was.
			if (Enum.IsDefined(typeof(ConnectionState), connectionState))
			{
                if (ConnectionState != connectionState)
                {
					ConnectionState = connectionState;
                }
			}
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="left">a.</param>
		/// <param name="right">b.</param>
		/// <returns>true/false.</returns>
		public static bool operator ==(ConnectionStateManager left, ConnectionStateManager right)
		{
			if (ReferenceEquals(left, right))
				return true;

			// Casting to object keeps this null test from calling the operator again.
			if (((object)left == null) || ((object)right == null))
				return false;

			return left.Equals(right);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="left">a.</param>
		/// <param name="right">b.</param>
		/// <returns>true/false.</returns>
		public static bool operator !=(ConnectionStateManager left, ConnectionStateManager right)
		{
			return !(left == right);
		}

		#region overrides
		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as ConnectionStateManager);
		}
		#endregion overrides

		#region IEquatable<ConnectionStateManager>
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
		/// </returns>
		public bool Equals(ConnectionStateManager other)
		{
			// Goes through operator ==, which settles null by reference and does not call back
			// into Equals.
			if (other == null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// A derived type never equals a base instance, even with the same state.
			if (this.GetType() != other.GetType())
				return false;

			return ConnectionState == other.ConnectionState;
		}
		#endregion IEquatable<ConnectionStateManager>

		#region methods
		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode()
		{
			// The hash follows the settable state. Changing the state while the instance is a key
			// in a hashed collection makes that key unfindable.
			return ConnectionState.GetHashCode();
		}

		/// <summary>
		/// Does a deep copy of this instance and all instances it references.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The populated <paramref name="obj" />.</returns>
		public ConnectionStateManager DeepClone(ConnectionStateManager obj)
		{
			// obj must be non-null. The state is the only member, so nothing else needs copying.
			obj.ConnectionState = this.ConnectionState;
			return obj;
		}

		/// <summary>
		/// Returns a new instance of this object containing a deep copy of all values
		/// in each field of this instance, including instances referenced by fields of this class.
		/// </summary>
		/// <returns>A cloned instance of the <see cref="ConnectionStateManager" />.</returns>
		public virtual object DeepClone()
		{
			return this.DeepClone(new ConnectionStateManager());
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// ToString and ToDisplay differ only in the capital S of "State".
			return $"Connection state: {ConnectionState}";
		}

		/// <summary>
		/// To the display.
		/// </summary>
		public string ToDisplay()
		{
			return $"Connection State: {ConnectionState}";
		}
		#endregion methods
	}
}
