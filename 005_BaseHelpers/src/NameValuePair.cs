/*
 * Name/value string pair; the object constructor stores value.ToString(), so a null value throws.
 */
namespace BaseHelpers
{
	public class NameValuePair
	{
		public string Name;
		public string Value;
		public NameValuePair(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public NameValuePair(string name, object value)
		{
			Name = name;
			Value = value.ToString();
		}

	}
}
