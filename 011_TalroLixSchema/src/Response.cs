/*
 * The processor's answer to one request: a code attribute and a list of fields, each serialized as
 * a Field element with a Code attribute and text. The indexer gives keyed access over that list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalroLix.Schema
{
	/// <summary>
	/// The processor's answer to one request: a code and the fields it returned, read by FieldCode.
	/// A field the processor did not return reads as null.
	/// </summary>
	public class Response : ICloneable
	{
		private ResponseCode code;
		private List<ResponseField> fields = new List<ResponseField>();

		[XmlAttribute]
		public ResponseCode Code
		{
			get { return code; }
			set { code = value; }
		}

		[XmlElement("Field")]
		public List<ResponseField> Fields
		{
			get { return fields; }
			set { fields = value; }
		}

		public string this[FieldCode field]
		{
			get
			{
				// Linear search that returns the first field with the code, or null when none
				// matches.
				foreach (ResponseField f in fields) if (f.Code == field) return f.Value;
				return null;
			}
			set
			{
				// Setting a code that is present replaces the value of its first field; otherwise
				// a new field is appended. For example, setting MSG to "A" and then to "B" leaves
				// one MSG field holding "B".
				foreach (ResponseField f in fields) if (f.Code == field) { f.Value = value; return; }
				fields.Add(new ResponseField(field, value));
			}
		}

		public Response() {}

		public Response(ResponseCode code) { this.code = code; }

		public object Clone()
		{
			Response response = new Response(code);
			// Each field is copied into a new ResponseField, so edits to the clone's fields leave
			// this response unchanged.
			foreach (ResponseField f in fields) response.fields.Add(new ResponseField(f.Code, f.Value));
			return response;
		}

		public override string ToString()
		{
			return code.ToString();
		}
	}

	public class ResponseField
	{
		private FieldCode code;
		private string value;

		[XmlAttribute]
		public FieldCode Code
		{
			get { return code; }
			set { code = value; }
		}

		[XmlText]
		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public ResponseField() {}

		public ResponseField(FieldCode code, string value)
		{
			this.code = code;
			this.value = value;
		}
	}
}
