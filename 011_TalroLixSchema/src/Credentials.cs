/*
 * Turns credential objects into XML and back, for files or strings, using XmlSerializer. Reading
 * takes two passes. The name of the first element picks one of five concrete classes, then the
 * input is read again and deserialized as that type and cast to Credentials. Writing uses the
 * runtime type, so with default naming the root element is the class name that reading later
 * matches. Subclasses supply Clone.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Text;

namespace TalroLix.Schema
{
	public abstract class Credentials : ICloneable
	{
        public static string Extension = "credentials.xml";
		protected Credentials() {}

		/// <summary>
		/// StreamWriter creates the file or overwrites an existing one, writing UTF-8.
		/// </summary>
		public void SaveAs( string filename )
		{
			StreamWriter stream = new StreamWriter( filename );
			XmlSerializer serializer = new XmlSerializer( this.GetType() );

			serializer.Serialize( stream, this );

			stream.Close();		
		}

        /// <summary>
        /// Only the first element is examined; the XML declaration, comments and whitespace are
        /// skipped. For example, text starting with an XML declaration and then a
        /// CardSwipedCredentials element yields typeof(CardSwipedCredentials). Text with no element
        /// throws.
        /// </summary>
        private static Type GetTypeFromString(string xml)
        {
            System.Xml.XmlReader reader = XmlReader.Create(new StringReader(xml)); 
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element) continue;
                return GetType(reader);
            }

            throw new Exception("Uknown file type");
        }

        private static Type GetTypeFromFile(string filename)
        {
            using (XmlReader reader = XmlReader.Create(filename))
            {
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)  continue;
                    return GetType(reader);
                }
            }

            throw new Exception("Uknown file type");
        }

        /// <summary>
        /// Matches the element's qualified name, prefix included, case-sensitively and ignores its
        /// namespace. A prefixed root such as a:CardKeyedCredentials, or any class not listed here,
        /// throws.
        /// </summary>
        private static Type GetType(XmlReader reader)
        {
            Type type = null;
            if (reader.Name.Equals(typeof(CardKeyedCredentials).Name))
                type = typeof(CardKeyedCredentials);
            else if (reader.Name.Equals(typeof(CardSwipedCredentials).Name))
                type = typeof(CardSwipedCredentials);
            else if (reader.Name.Equals(typeof(CheckKeyedCredentials).Name))
                type = typeof(CheckKeyedCredentials);
            else if (reader.Name.Equals(typeof(CheckScannedCredentials).Name))
                type = typeof(CheckScannedCredentials);
            else if (reader.Name.Equals(typeof(MerchantCredentials).Name))
                type = typeof(MerchantCredentials);
            else
                throw new Exception("Unknown Credentials type");
            return type;
        }
		
		/// <summary>
		/// The file is opened twice: once to find the root element, with the reader disposed by the
		/// using block, then again for deserialization. The contents must not change between the
		/// two reads.
		/// </summary>
		public static Credentials Open( string filename )
		{
            Type type = GetTypeFromFile(filename);
			StreamReader stream = new StreamReader( filename );
			XmlSerializer serializer = new XmlSerializer( type );
			Credentials credentials = (Credentials) serializer.Deserialize( stream );

			stream.Close();
			
			return credentials;
		}

		public static Credentials FromXml( string xml )
		{
            Type type = GetTypeFromString(xml);
			StringReader stream = new StringReader( xml );
			XmlSerializer serializer = new XmlSerializer( type );
			Credentials credentials = (Credentials) serializer.Deserialize( stream );
            stream.Close();
			
			return credentials;
		}

		/// <summary>
		/// Because the target is a StringWriter, the serializer writes encoding="utf-16" in the
		/// declaration whatever encoding the string is later stored in.
		/// </summary>
		public string ToXml()
		{
			StringBuilder sb = new StringBuilder();
			StringWriter stream = new StringWriter( sb );
			XmlSerializer serializer = new XmlSerializer( this.GetType() );

			serializer.Serialize( stream, this );

			stream.Close();		

			return sb.ToString();
		}

        public abstract object Clone();
	}
}
