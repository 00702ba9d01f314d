using System;

namespace TalroLix.Schema
{
	/// <summary>
	/// The PIN block slot of a swiped card; swiped credentials start with an empty one.
	/// </summary>
	public class Pin : Validation, ICloneable
	{
		public Pin() {}

		public override object Clone()
		{
			return new Pin();
		}
	}
}
