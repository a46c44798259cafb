// Stand-in for MiniJSON (MiniJSON.Json): hands on to System.Text.Json; integers come back as long, reals as double, objects as Dictionary<string,object>, arrays as List<object>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	/// <summary>
	/// Converts between JSON text and plain .NET values by handing both directions to
	/// System.Text.Json.
	/// </summary>
	public static class Json
	{
		// Returns null when the text is not JSON, as the callers expect.
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					return ToObject(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject())
					dict[p.Name] = ToObject(p.Value);
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in e.EnumerateArray())
					list.Add(ToObject(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				if (e.TryGetInt64(out l))
					return l;
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
				{
					Write(writer, obj);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		static void Write(Utf8JsonWriter w, object value)
		{
			if (value == null)
				w.WriteNullValue();
			else if (value is string || value is char)
				w.WriteStringValue(value.ToString());
			else if (value is bool)
				w.WriteBooleanValue((bool)value);
			else if (value is Enum)
				w.WriteNumberValue(Convert.ToInt64(value));
			else if (value is float)
				w.WriteNumberValue((float)value);
			else if (value is double)
				w.WriteNumberValue((double)value);
			else if (value is decimal)
				w.WriteNumberValue((decimal)value);
			else if (value is ulong)
				w.WriteNumberValue((ulong)value);
			else if (value is IConvertible && value.GetType().IsPrimitive)
				w.WriteNumberValue(Convert.ToInt64(value));
			else if (value is IDictionary)
			{
				w.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)value)
				{
					w.WritePropertyName(entry.Key.ToString());
					Write(w, entry.Value);
				}
				w.WriteEndObject();
			}
			else if (value is IEnumerable)
			{
				w.WriteStartArray();
				foreach (object item in (IEnumerable)value)
					Write(w, item);
				w.WriteEndArray();
			}
			else
				w.WriteStringValue(value.ToString());
		}
	}
}
