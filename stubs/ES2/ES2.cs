// Stand-in for Easy Save 2 (ES2): a key-value store kept in one JSON file (es2.json) under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Every call reads the file and every change writes it back, so the data survives a restart and
/// follows a change of persistentDataPath. Values are stored as JSON and converted back to the
/// type asked for on Load.
/// </summary>
public class ES2
{
	const string FileName = "es2.json";

	static string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, FileName); }
	}

	static JObject Read()
	{
		string path = FilePath;
		if (!File.Exists(path))
			return new JObject();
		string text = File.ReadAllText(path);
		if (string.IsNullOrEmpty(text.Trim()))
			return new JObject();
		// dates are kept as the strings they were saved as
		using (JsonTextReader reader = new JsonTextReader(new StringReader(text)))
		{
			reader.DateParseHandling = DateParseHandling.None;
			return JObject.Load(reader);
		}
	}

	static void Write(JObject data)
	{
		string path = FilePath;
		string folder = Path.GetDirectoryName(path);
		if (!string.IsNullOrEmpty(folder))
			Directory.CreateDirectory(folder);
		// written beside and moved over, so a crash mid-write keeps the old file
		string temp = path + ".tmp";
		File.WriteAllText(temp, data.ToString(Formatting.Indented));
		File.Move(temp, path, true);
	}

	public static bool Exists(string identifier)
	{
		return Read().ContainsKey(identifier);
	}

	public static T Load<T>(string identifier)
	{
		JToken token;
		if (!Read().TryGetValue(identifier, out token))
			throw new Exception("ES2: no data saved with the tag \"" + identifier + "\" in " + FilePath);
		return token.ToObject<T>();
	}

	public static void Save<T>(T param, string identifier)
	{
		JObject data = Read();
		data[identifier] = param == null ? JValue.CreateNull() : JToken.FromObject(param);
		Write(data);
	}

	public static void Delete(string identifier)
	{
		JObject data = Read();
		if (data.Remove(identifier))
			Write(data);
	}
}
