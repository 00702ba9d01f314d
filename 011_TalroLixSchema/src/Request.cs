/*
 * Base of the requests that are stored as XML. Each new request gets an id from a shared counter,
 * and it holds a name, an optional response and processor data. Loading, from a string or a file,
 * first reads the root element name to pick the concrete class, then deserialises with
 * XmlSerializer for that class and sets Name from ToString. Saving writes the same XML to
 * "<name>.request.xml" and clears a transaction's credentials first.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	public abstract class Request : ICloneable 
	{
		/// <summary>
		/// This is a single static counter shared by every Request subclass, so ids from all kinds
		/// of request interleave.
		/// </summary>
		private static int sequenceNumber=0;
		private string id;
		protected string name;
		protected Response response;
		protected string processorData;

		public abstract object Clone();


		public static string Extension
		{ 
			get
			{
				return("request.xml");
			}
		}


		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id=value;
			}
		}


		public virtual string Name
		{ 
			get
			{
				return name;
			}
			set
			{
				name=value;
			}
		}


		public Response Response
		{ 
			get
			{
				return response;
			}
			set
			{
				response=value;
			}
		}


		public string ProcessorData
		{
			get
			{
				return processorData;
			}
			set
			{
				processorData=value;
			}
		}

		public string Xml
		{
			get
			{
				return ToXml();
			}
		}


		protected Request()
		{
			id=GetNextSequence().ToString();
		}


		public Request(string name)
		{
			id=GetNextSequence().ToString();
			this.name=name;
		}


		/// <summary>
		/// The copy keeps the source's id instead of drawing a new one. The response is cloned
		/// instead of shared.
		/// </summary>
		public Request(Request request)
		{
			id=request.id;
			name=request.name;
			processorData=request.processorData;
			if(request.response!=null) response=(Response)request.response.Clone();
		}


		/// <summary>
		/// If a response already exists it is returned unchanged, and the code argument is ignored.
		/// </summary>
		public Response CreateResponse(ResponseCode code)
		{
			if(response==null) response=new Response(code);
			return response;
		}


		private static int GetNextSequence()
		{
			// Ids run 1 to 9999 and then wrap to 0. The first request gets 1, and after 9999 the
			// next call returns 0, so an id never exceeds four digits.
			if(sequenceNumber+1==10000) sequenceNumber=0;
			else ++sequenceNumber;

			return sequenceNumber;
		}


		public override string ToString()
		{																								 
			return name + (response!=null ? "[" + response.ToString() + "]" : "");
		}


		public static Request FromXml(string xml)								   
		{	
			System.Type type=GetTransFromString(xml);

			StringReader reader=new StringReader(xml);
			
			XmlSerializer serializer=new XmlSerializer(type); 
			Request request=(Request)serializer.Deserialize(reader);
			reader.Close();

			// Name is replaced by ToString's result for the concrete type. On this base class that
			// is the deserialised name, followed by the response in brackets if one was read.
			request.Name=request.ToString();

			return(request);
		}


		private static Type GetTransFromString(string xml)
		{
			XmlReader reader=XmlReader.Create(new StringReader(xml));

			while(reader.Read())
			{
				if(reader.NodeType==XmlNodeType.Element) return GetType(reader);
			}

			throw new Exception("Uknown file type");
		}


		private static Type GetTransFromFile(string filename)
		{
			using(XmlReader reader=XmlReader.Create(filename))
			{
				while(reader.Read())
				{
					if(reader.NodeType==XmlNodeType.Element) return GetType(reader);
				}
			}

			throw new Exception("Uknown file type");
		}


		/// <summary>
		/// The element name must equal a class name exactly, which is case-sensitive;
		/// XmlSerializer's default root element is the type name. Any other name throws.
		/// </summary>
		private static Type GetType(XmlReader reader)
		{
			Type type=null;

			if(reader.Name.Equals(typeof(AdminRequest).Name)) type=typeof(AdminRequest); 
			else if(reader.Name.Equals(typeof(ReportRequest).Name)) type=typeof(ReportRequest); 
			else if(reader.Name.Equals(typeof(BatchRequest).Name)) type=typeof(BatchRequest); 
			else if(reader.Name.Equals(typeof(CheckTrans).Name)) type=typeof(CheckTrans); 
			else if(reader.Name.Equals(typeof(CreditTrans).Name)) type=typeof(CreditTrans); 
			else if(reader.Name.Equals(typeof(DebitTrans).Name)) type=typeof(DebitTrans); 
			else if(reader.Name.Equals(typeof(EbtTrans).Name)) type=typeof(EbtTrans);
			else if(reader.Name.Equals(typeof(GiftTrans).Name)) type=typeof(GiftTrans);
			else if(reader.Name.Equals(typeof(LoyaltyTrans).Name)) type=typeof(LoyaltyTrans);
			else if(reader.Name.Equals(typeof(AppendedTrans).Name)) type=typeof(AppendedTrans); 
			else throw new Exception("Unknown Transaction type");

			return type;
		}


		public static Request Open(string filename)
		{			
			System.Type type=GetTransFromFile(filename);

			StreamReader reader=new StreamReader(filename);
			
			XmlSerializer serializer=new XmlSerializer(type); 
			Request request=(Request)serializer.Deserialize(reader);

			reader.Close();

			request.Name=request.ToString();

			return(request);
		}


		public string ToXml()
		{
			StringBuilder builder=new StringBuilder();			
			StringWriter writer=new StringWriter(builder);			
			
			// Serialising through a StringWriter makes the XML declaration state utf-16.
			XmlSerializer serializer=new XmlSerializer(this.GetType());
			serializer.Serialize(writer,this);			
			writer.Close();
		
			return(builder.ToString());
		}


		public void Save()
		{ 
			// The id string is appended to the requests path. SaveAs then adds ".request.xml".
			SaveAs(Environment.RequestsPath + string.Format("{0:D4}",id));
		}


		public void SaveAs(string filename)
		{
			// A transaction's credentials are set to null before writing, so the file holds none.
			// The caller's object also keeps them cleared after saving.
			if(this is TransRequest) ((TransRequest)this).Credentials=null;
		
			StreamWriter writer=new StreamWriter(filename + "." + Extension);

			XmlSerializer serializer=new XmlSerializer(this.GetType());
			serializer.Serialize(writer,this);		
		
			writer.Close();
		}
	}
}
