// Stand-in for the MiniJSON helper the scripts call (jsonEncode, jsonDecode): objects become
// Hashtable, arrays ArrayList, numbers double, as its callers expect; the parsing and writing are
// System.Text.Json's.
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

public static class MiniJSON
{
	/// <summary>The text of a Hashtable, dictionary, list, string, number or bool; null when it is not JSON-able.</summary>
	public static string jsonEncode(object json)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
			{
				if (!Write(writer, json)) return null;
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}
	}

	private static bool Write(Utf8JsonWriter w, object value)
	{
		switch (value)
		{
			case null: w.WriteNullValue(); return true;
			case string s: w.WriteStringValue(s); return true;
			case bool b: w.WriteBooleanValue(b); return true;
			case IDictionary d:
				w.WriteStartObject();
				foreach (DictionaryEntry e in d)
				{
					w.WritePropertyName(e.Key.ToString());
					if (!Write(w, e.Value)) return false;
				}
				w.WriteEndObject();
				return true;
			case IEnumerable list:
				w.WriteStartArray();
				foreach (object item in list) if (!Write(w, item)) return false;
				w.WriteEndArray();
				return true;
			default:
				if (!(value is System.IConvertible c) || c.GetTypeCode() == System.TypeCode.Object) return false;
				w.WriteNumberValue(c.ToDouble(CultureInfo.InvariantCulture));
				return true;
		}
	}

	/// <summary>The value of a JSON text; null when the text is not JSON.</summary>
	public static object jsonDecode(string json)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return Read(doc.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	private static object Read(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Read(p.Value);
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(item));
				return list;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}
}
