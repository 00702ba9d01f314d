/*
 * Check tender credentials. The abstract base can only be built by its keyed and scanned
 * subclasses, which add nothing beyond their own copy and clone.
 */
using System;

namespace TalroLix.Schema
{
	/// <summary>
	/// Tender credentials of a check, keyed or scanned.
	/// </summary>
	public abstract class CheckCredentials : TenderCredentials
	{
		protected CheckCredentials() {}

		protected CheckCredentials(CheckCredentials credentials) : base(credentials) {}
	}

	public class CheckKeyedCredentials : CheckCredentials
	{
		public CheckKeyedCredentials() {}

		public CheckKeyedCredentials(CheckKeyedCredentials credentials) : base(credentials) {}

		/// <summary>
		/// Returns the same concrete type, so a clone of keyed credentials stays keyed.
		/// </summary>
		public override object Clone()
		{
			return new CheckKeyedCredentials(this);
		}
	}

	public class CheckScannedCredentials : CheckCredentials
	{
		public CheckScannedCredentials() {}

		public CheckScannedCredentials(CheckScannedCredentials credentials) : base(credentials) {}

		public override object Clone()
		{
			return new CheckScannedCredentials(this);
		}
	}
}
