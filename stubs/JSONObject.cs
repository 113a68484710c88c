// Small replacement for the JSON library's JSONObject: only what TimeManager calls (an object of number
// fields), with System.Text.Json writing and reading the text.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	/// <summary>The value, when this is a number.</summary>
	public float n;

	readonly Dictionary<string, JSONObject> fields;

	public JSONObject()
	{
		fields = new Dictionary<string, JSONObject>();
	}

	JSONObject(float value)
	{
		n = value;
	}

	/// <summary>The child under key, or null when there is none.</summary>
	public JSONObject this[string key]
	{
		get
		{
			JSONObject child;
			return fields != null && fields.TryGetValue(key, out child) ? child : null;
		}
	}

	public void AddField(string name, float value)
	{
		fields[name] = new JSONObject(value);
	}

	public override string ToString()
	{
		if (fields == null)
		{
			return JsonSerializer.Serialize(n);
		}
		Dictionary<string, float> values = new Dictionary<string, float>();
		foreach (KeyValuePair<string, JSONObject> field in fields)
		{
			values[field.Key] = field.Value.n;
		}
		return JsonSerializer.Serialize(values);
	}

	/// <summary>Reads the text ToString gives, for the portal's stand-in to hand back what it stored.</summary>
	internal static JSONObject Parse(string text)
	{
		JSONObject parsed = new JSONObject();
		foreach (KeyValuePair<string, float> field in JsonSerializer.Deserialize<Dictionary<string, float>>(text))
		{
			parsed.AddField(field.Key, field.Value);
		}
		return parsed;
	}
}
