/*
 * Turns an object into an XML string and back using an XmlSerializer built for the static type T.
 * The text should be read back with the same T that wrote it.
 */
using Fennetor.IO;
using System.Xml.Serialization;

namespace Fennetor
{
	public static class SerializationHelper
	{
		public static string SerializeToString<T>( T obj )
		{
			using ( StringWriter sWriter = new StringWriter() )
			{
				XmlSerializer serializer = new XmlSerializer( typeof( T ) );

				serializer.Serialize( sWriter, obj );

				return sWriter.ToString();
			}
		}

		public static T DeserializeFromString<T>( string serializedObj )
		{
			using ( StringReader sReader = new StringReader( serializedObj ) )
			{
				XmlSerializer serializer = new XmlSerializer( typeof( T ) );

				T obj = (T)serializer.Deserialize( sReader );

				return obj;
			}
		}
	}
}
