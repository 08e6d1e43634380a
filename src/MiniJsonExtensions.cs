/*
 * Extension methods wrap MiniJSON so that tables and string dictionaries encode to JSON text, and
 * JSON text decodes back into them.
 */
using System.Collections;
using System.Collections.Generic;

public static class MiniJsonExtensions {
	public static string toJson(this Hashtable obj) {
		return MiniJSON.jsonEncode(obj);
	}

	public static string toJson(this Dictionary<string, string> obj) {
		return MiniJSON.jsonEncode(obj);
	}

	/// <summary>
	/// Returns null when the decoded value is not a list.
	/// </summary>
	public static ArrayList arrayListFromJson(this string json) {
		return MiniJSON.jsonDecode(json) as ArrayList;
	}

	public static Hashtable hashtableFromJson(this string json) {
		return MiniJSON.jsonDecode(json) as Hashtable;
	}
}
