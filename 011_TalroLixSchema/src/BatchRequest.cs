/*
 * Request that groups other requests in one list. XmlInclude names the concrete request types the
 * serializer may meet inside Transactions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	/// <summary>
	/// Several requests sent as one; each gets its own response, and batches may nest.
	/// </summary>
	[XmlInclude(typeof(AdminRequest))]
	[XmlInclude(typeof(ReportRequest))]
	[XmlInclude(typeof(BatchRequest))]
	[XmlInclude(typeof(AppendedTrans))]
	public class BatchRequest : Request
	{
		private List<Request> transactions = new List<Request>();

		public List<Request> Transactions
		{
			get { return transactions; }
			set { transactions = value; }
		}

		public BatchRequest() {}
		public BatchRequest(string name) : base(name) {}

		public BatchRequest(BatchRequest batch) : base(batch)
		{
			// Deep copy: each contained request is cloned, and nested batches copy recursively
			// through their own Clone, so the copy shares no request objects with the original.
			foreach (Request request in batch.transactions) transactions.Add((Request)request.Clone());
		}

		public override object Clone()
		{
			return new BatchRequest(this);
		}
	}
}
