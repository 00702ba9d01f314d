using System;

namespace TalroLix.Schema
{
	/// <summary>
	/// A named administrative request to the processor; it carries no tender.
	/// </summary>
	public class AdminRequest : Request
	{
		public AdminRequest() {}
		public AdminRequest(string name) : base(name) {}
		public AdminRequest(AdminRequest request) : base(request) {}

		public override object Clone()
		{
			return new AdminRequest(this);
		}
	}
}
