/*
 * Validation record for a driver's license, made of a number, date of birth and state code.
 * ToString always returns "DL" whatever the contents, and Clone copies all three values through
 * the copy constructor.
 */
using System;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	public class DriversLicense : Validation, ICloneable
	{
		private string number;
		private DateTime dob;
		private StateCode stateCode;


		public string Number
		{
			get
			{
				return number;
			}
			set
			{
				number=value;
			}
		}


		public DateTime Dob
		{
			get
			{
				return dob;
			}
			set
			{
				dob=value;
			}
		}


		public StateCode StateCode
		{
			get
			{
				return stateCode;
			}
			set
			{
				stateCode=value;
			}
		}


		public DriversLicense() {}

		
		public DriversLicense(string number, DateTime dob, StateCode stateCode)
		{
			this.number=number;
			this.dob=dob;
			this.stateCode=stateCode;
		}


		/// <summary>
		/// Reads the source's fields directly but writes through this object's setters, which only
		/// assign. The result is a plain field-by-field copy.
		/// </summary>
		public DriversLicense(DriversLicense dl)
		{
			Number=dl.number;
			Dob=dl.dob;
			StateCode=dl.stateCode;
		}


		public override string ToString()
		{
			return "DL";
		}


		public override object Clone()
		{
			return new DriversLicense(this);
		}
	}
}
