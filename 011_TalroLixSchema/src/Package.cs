/*
 * Wire envelope of the client: merchant credentials, one request and its state, turned into XML
 * and read back with XmlSerializer. The XmlInclude list lets the serializer write and read the
 * concrete Request subclasses held in the Request property, including those nested in a
 * BatchRequest.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	/// <summary>
	/// What goes over the wire: the merchant credentials, one request and the state the processor
	/// leaves it in. The processor answers with the same package, each request now holding its
	/// response.
	/// </summary>
	[XmlInclude(typeof(AdminRequest))]
	[XmlInclude(typeof(ReportRequest))]
	[XmlInclude(typeof(BatchRequest))]
	[XmlInclude(typeof(AppendedTrans))]
	[XmlInclude(typeof(CreditTrans))]
	[XmlInclude(typeof(DebitTrans))]
	[XmlInclude(typeof(CheckTrans))]
	[XmlInclude(typeof(EbtTrans))]
	[XmlInclude(typeof(GiftTrans))]
	[XmlInclude(typeof(LoyaltyTrans))]
	public class Package
	{
		private MerchantCredentials credentials;
		private Request request;
		/// <summary>
		/// A new package starts with a fresh TransState, whose Status defaults to Pending, the
		/// enum's first value.
		/// </summary>
		private TransState state = new TransState();

		public MerchantCredentials Credentials
		{
			get { return credentials; }
			set { credentials = value; }
		}

		public Request Request
		{
			get { return request; }
			set { request = value; }
		}

		public TransState State
		{
			get { return state; }
			set { state = value; }
		}

		public Package() {}

		public Package(MerchantCredentials credentials, Request request)
		{
			this.credentials = credentials;
			this.request = request;
		}

		/// <summary>
		/// Serializes the whole package to a string. Because StringWriter reports UTF-16, the XML
		/// declaration names utf-16.
		/// </summary>
		public string ToXml()
		{
			StringBuilder builder = new StringBuilder();
			StringWriter writer = new StringWriter(builder);
			new XmlSerializer(typeof(Package)).Serialize(writer, this);
			writer.Close();

			return builder.ToString();
		}

		/// <summary>
		/// Returns a new Package built from the text; the package it came from is not modified.
		/// Deserialize throws on malformed XML or on a type the serializer does not know.
		/// </summary>
		public static Package FromXml(string xml)
		{
			StringReader reader = new StringReader(xml);
			Package package = (Package)new XmlSerializer(typeof(Package)).Deserialize(reader);
			reader.Close();

			return package;
		}
	}

	public class TransState
	{
		private TransStatus status;

		public TransStatus Status
		{
			get { return status; }
			set { status = value; }
		}
	}
}
