/*
 * Base for transaction requests. It stores tender credentials, gets Type from subclasses and
 * derives a default Name from ToString when none is set.
 */
using System;
using log4net;

namespace TalroLix.Schema
{
	public abstract class TransRequest : Request
	{
		private static readonly ILog logger = LogManager.GetLogger(typeof(TransRequest));

		protected TenderCredentials credentials;

		public abstract string Type
		{
			get;
		}

		/// <summary>
		/// The first read with an empty name stores the ToString result, so later field changes do
		/// not alter it. Setting null or "" recomputes it immediately.
		/// </summary>
		public override string Name
		{
			get
			{
				if( name != null && !name.Equals( "" ) )
					return name;

				name = ToString();

				return name;
			}

			set
			{
				if( value != null && !value.Equals( "" ) )
					name = value;

				else name = ToString();
			}
		}

		public TenderCredentials Credentials
		{
			get { return credentials; }
			set { credentials = value; }
		}

		protected TransRequest() {}

		protected TransRequest( TenderCredentials credentials ) { this.credentials = credentials; }

		/// <summary>
		/// Clone returns object, so the cast to TenderCredentials assumes each credential's Clone
		/// returns its own kind.
		/// </summary>
		public TransRequest( TransRequest trans ) : base( trans ) { if ( trans.credentials != null ) credentials = (TenderCredentials) trans.credentials.Clone(); }
	}
}
