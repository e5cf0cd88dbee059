/*
 * Stand-in for the Facebook SDK sample's Util: the graph path of a profile picture, and the profile
 * JSON read into its string fields. Not the SDK's code; written from what network.cs calls.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public static class Util
{
	public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
	{
		var query = new List<string>();
		if (width.HasValue) query.Add("width=" + width.Value.ToString(CultureInfo.InvariantCulture));
		if (height.HasValue) query.Add("height=" + height.Value.ToString(CultureInfo.InvariantCulture));
		if (type != null) query.Add("type=" + type);
		return "/" + facebookID + "/picture" + (query.Count > 0 ? "?" + string.Join("&", query.ToArray()) : "");
	}

	// The top-level string (and number) fields of a JSON object; nested objects and arrays are skipped.
	public static Dictionary<string, string> DeserializeJSONProfile(string response)
	{
		var profile = new Dictionary<string, string>();
		int i = 0;
		Skip(response, ref i);
		if (i >= response.Length || response[i] != '{') return profile;
		i++;
		while (true)
		{
			Skip(response, ref i);
			if (i >= response.Length || response[i] == '}') break;
			string key = ReadString(response, ref i);
			Skip(response, ref i);
			i++; // ':'
			Skip(response, ref i);
			char c = response[i];
			if (c == '"') profile[key] = ReadString(response, ref i);
			else if (c == '{' || c == '[') SkipNested(response, ref i);
			else
			{
				int start = i;
				while (i < response.Length && response[i] != ',' && response[i] != '}') i++;
				string literal = response.Substring(start, i - start).Trim();
				if (literal != "null") profile[key] = literal;
			}
			Skip(response, ref i);
			if (i < response.Length && response[i] == ',') i++;
		}
		return profile;
	}

	static void Skip(string s, ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

	static string ReadString(string s, ref int i)
	{
		var sb = new StringBuilder();
		for (i++; s[i] != '"'; i++)
		{
			if (s[i] != '\\') { sb.Append(s[i]); continue; }
			char e = s[++i];
			if (e == 'u') { sb.Append((char)int.Parse(s.Substring(i + 1, 4), NumberStyles.HexNumber)); i += 4; }
			else sb.Append(e == 'n' ? '\n' : e == 't' ? '\t' : e == 'r' ? '\r' : e == 'b' ? '\b' : e == 'f' ? '\f' : e);
		}
		i++;
		return sb.ToString();
	}

	static void SkipNested(string s, ref int i)
	{
		int depth = 0;
		do
		{
			if (s[i] == '"') { ReadString(s, ref i); continue; }
			if (s[i] == '{' || s[i] == '[') depth++;
			else if (s[i] == '}' || s[i] == ']') depth--;
			i++;
		} while (depth > 0 && i < s.Length);
	}
}
