/*
 * Address verification data sent with a keyed card: street, city, state and zip, each held in its
 * own settable property.
 */
using System;

namespace TalroLix.Schema
{
	/// <summary>
	/// Address verification data sent with a keyed card.
	/// </summary>
	public class Avs : Validation, ICloneable
	{
		private string address;
		private string city;
		private StateCode stateCode;
		private string zip;

		public string Address
		{
			get { return address; }
			set { address = value; }
		}

		public string City
		{
			get { return city; }
			set { city = value; }
		}

		public StateCode StateCode
		{
			get { return stateCode; }
			set { stateCode = value; }
		}

		public string Zip
		{
			get { return zip; }
			set { zip = value; }
		}

		public Avs() {}

		public Avs(string address, string city, StateCode stateCode, string zip)
		{
			this.address = address;
			this.city = city;
			this.stateCode = stateCode;
			this.zip = zip;
		}

		/// <summary>
		/// Builds a fresh Avs from the four values. Strings are immutable and StateCode is a value,
		/// so edits to the clone never reach this object.
		/// </summary>
		public override object Clone()
		{
			return new Avs(address, city, stateCode, zip);
		}
	}
}
