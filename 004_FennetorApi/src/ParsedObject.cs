/*
 * Holds one parsed record as two lists of field/value pairs filled together: Propeties keeps the
 * display string and RawPropeties the typed value, so both lists have the same length and the same
 * order. Typed AddProperty overloads convert the value and skip empty ones, while the Get*Value
 * methods read back the first raw entry for a field. Child records come from an optional function
 * that is given a DataContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Time;
using Fennetor.Api.DataModel;
using Fennetor.Api.Analyzers;

namespace Fennetor.Api
{
	/// <summary>
	/// Set of properties describes the particular record in the container
	/// </summary>
	public class ParsedObject
	{
		#region Properties processing

		public IList<Tuple<Fields, string>> Propeties { get; } = new List<Tuple<Fields, string>>();

		public IList<Tuple<Fields, object>> RawPropeties { get; } = new List<Tuple<Fields, object>>();

		public long FileOffset;
		public DataTypeInfo FileType;

		/// <summary>
		/// Either both lists get an entry or neither does; a null or empty display string drops the
		/// value, so the field is then absent from the record.
		/// </summary>
		private void AddPropertyImpl(Fields fieldType, string value, object rawValue)
		{
			if (String.IsNullOrEmpty(value))
			{
				return;
			}

			RawPropeties.Add(Tuple.Create(fieldType, rawValue));
			Propeties.Add(Tuple.Create(fieldType, value));
		}

		public void AddProperty(Fields fieldType, string value)
		{
			AddPropertyImpl(fieldType, value, value);
		}

		public void AddProperty(Fields fieldType, DateTime value)
		{
			// Dates that TimeFormatHelper.IsDefault reports are not stored at all.
			if (TimeFormatHelper.IsDefault(value))
				return;

			AddPropertyImpl(fieldType, TimeFormatHelper.FormatDate(value), value);
		}

		public void AddIdProperty(Fields fieldType, int id)
		{
			// An id of 0 counts as no id and is skipped, whereas AddProperty with an int stores 0
			// as "0".
			if (id == 0)
			{
				return;
			}
			AddProperty(fieldType, id);
		}

		public void AddProperty(Fields fieldType, int value)
		{
			AddPropertyImpl(fieldType, value.ToString(), value);
		}

		public void AddProperty(Fields fieldType, double? value)
		{
			if (value == null)
				return;
			var val = value.Value;
			// double.ToString follows the current culture, so 1.5 may be displayed as "1,5"; the
			// raw list keeps the double itself.
			AddPropertyImpl(fieldType, val.ToString(), val);
		}

		public void AddProperty(Fields fieldType, bool value)
		{
			// The display value is "1" or "0", while the raw list keeps the bool so GetBoolValue
			// can read it.
			AddPropertyImpl(fieldType, (value ? trueValue : falseValue), value);
		}

		public void AddProperty(Fields fieldType, Enum value)
		{
			// The raw value stored is an int, not the enum, and an enum value outside the Int32
			// range makes Convert.ToInt32 throw.
			AddProperty(fieldType, Convert.ToInt32(value));
		}

		/// <summary>
		/// Returns the first entry for the field, so a later duplicate entry for the same field is
		/// never read by the getters.
		/// </summary>
		private bool GetRawObject(Fields field, out object value)
		{
			// find property with given type in list
			var prop = RawPropeties.FirstOrDefault(p => p.Item1 == field);

			// if not found, leave
			if (prop == null)
			{
				value = null;
				return false;
			} 

			value = prop.Item2;
			return true;
		}

		public bool GetBoolValue(Fields field, out bool value)
		{
			object raw;
			if (!GetRawObject(field, out raw))
			{
				value = false;
				return false;
			}

			// A raw value that is not a bool still returns true, with value false.
			value = value = (raw is bool) ? (bool)raw : false;
			return true;
		}

		public bool GetIntValue(Fields field, out int value)
		{
			object raw;
			if (!GetRawObject(field, out raw))
			{
				value = 0;
				return false;
			}

			try
			{
				// A raw string such as "12" is parsed to 12, and a double such as 2.5 is rounded
				// to 2; if the conversion fails, value is 0 and the method returns false.
				value = Convert.ToInt32(raw);
				return true;
			}
			catch
			{
				value = 0;
				return false;
			}
		}

		public bool GetLongValue(Fields field, out long value)
		{
			object raw;
			if (!GetRawObject(field, out raw))
			{
				value = 0;
				return false;
			}

			try
			{
				value = Convert.ToInt64(raw);
				return true;
			}
			catch
			{
				value = 0;
				return false;
			}
		}

		public bool GetStringValue(Fields field, out string value)
		{
			object raw;
			if (!GetRawObject(field, out raw))
			{
				value = string.Empty;
				return false;
			}

			// A raw value that is not a string, such as an int, gives a null value while the
			// method still returns true.
			value = raw as string;
			return true;
		}

		#endregion

		private const string trueValue = "1";
		private const string falseValue = "0";

		#region Children

		public bool HasChildren
		{
			// True whenever a function is set, even if that function yields no children.
			get { return ChildrenEnumerationFunc != null; }
		}

		internal Func<DataContext, IEnumerable<ParsedObject>> ChildrenEnumerationFunc { get; set; }

		public IEnumerable<ParsedObject> GetChildren(DataContext dataContext)
		{
			if (ChildrenEnumerationFunc == null)
				return new ParsedObject[] { };
			// A null result from the function is replaced with an empty array, so callers never
			// get null.
			return ChildrenEnumerationFunc(dataContext) ?? new ParsedObject[] { };
		}

		#endregion

	}
}
