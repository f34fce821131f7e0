// Stand-in for the anti-cheat toolkit (CodeStage.AntiCheat): the obscured types hold their value
// plainly, and ObscuredPrefs keeps a key=value file. No obfuscation. See README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CodeStage.AntiCheat.Common
{
	/// <summary>Where ObscuredPrefs keeps its file: the PREFS_FILE setting, else prefs.txt in the working folder.</summary>
	public static class PrefsFile
	{
		public static string path { get { return Environment.GetEnvironmentVariable("PREFS_FILE") ?? "prefs.txt"; } }
	}
}

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		int value;
		public static implicit operator ObscuredInt(int value) { return new ObscuredInt { value = value }; }
		public static implicit operator int(ObscuredInt o) { return o.value; }
		public static ObscuredInt operator ++(ObscuredInt o) { return o.value + 1; }
		public override string ToString() { return value.ToString(); }
	}

	public struct ObscuredBool
	{
		bool value;
		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool { value = value }; }
		public static implicit operator bool(ObscuredBool o) { return o.value; }
		public override string ToString() { return value.ToString(); }
	}

	public struct ObscuredFloat
	{
		float value;
		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat { value = value }; }
		public static implicit operator float(ObscuredFloat o) { return o.value; }
		public override string ToString() { return value.ToString(); }
	}

	/// <summary>Every Set writes the whole file, so records survive a restart.</summary>
	public static class ObscuredPrefs
	{
		static string loadedPath;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			string path = CodeStage.AntiCheat.Common.PrefsFile.path;
			if (path != loadedPath)
			{
				loadedPath = path;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
			}
			return values;
		}

		static string Get(string key)
		{
			string value;
			return Values().TryGetValue(key, out value) ? value : null;
		}

		static void Set(string key, IConvertible value)
		{
			Values()[key] = value.ToString(CultureInfo.InvariantCulture);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			// Rewrites the file on every Set; the real ObscuredPrefs stores encrypted entries
			// through Unity's PlayerPrefs, which reach disk on Save or on quit.
			File.WriteAllLines(loadedPath, lines);
		}

		public static int GetInt(string key, int defaultValue) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static bool GetBool(string key, bool defaultValue) { string v = Get(key); return v == null ? defaultValue : bool.Parse(v); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetBool(string key, bool value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
	}
}
