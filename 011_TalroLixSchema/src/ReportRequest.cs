/*
 * A Request subtype that carries only a name, passed to the base constructor; the protected
 * parameterless constructor allows creation without one.
 */
using System;

namespace TalroLix.Schema
{
	public class ReportRequest : Request
	{
		protected ReportRequest() {}
		public ReportRequest( string name ) : base( name ) {}

		#region ICloneable Members

		public override object Clone()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
