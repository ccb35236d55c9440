// Stand-in for conceiveTECH.IniLib (IniStructure), the INI file library CIni derives from.
// Own code, written from its callers in GoScan: categories, keys and values, read and written as
// plain INI text.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace conceiveTECH.IniLib
{
	public class IniStructure
	{
		// Categories and their keys, each kept in the order added.
		private readonly List<string> m_Categories = new List<string>();
		private readonly Dictionary<string, List<KeyValuePair<string, string>>> m_Values =
			new Dictionary<string, List<KeyValuePair<string, string>>>();

		public bool AddCategory(string category)
		{
			if (m_Values.ContainsKey(category))
				return false;
			m_Categories.Add(category);
			m_Values[category] = new List<KeyValuePair<string, string>>();
			return true;
		}

		public bool AddValue(string category, string key, string value)
		{
			if (!m_Values.ContainsKey(category))
				AddCategory(category);
			List<KeyValuePair<string, string>> keys = m_Values[category];
			keys.RemoveAll(kv => kv.Key == key);
			keys.Add(new KeyValuePair<string, string>(key, value));
			return true;
		}

		public string[] GetCategories()
		{
			return m_Categories.ToArray();
		}

		public string[] GetKeys(string category)
		{
			List<string> keys = new List<string>();
			if (m_Values.ContainsKey(category))
				foreach (KeyValuePair<string, string> kv in m_Values[category])
					keys.Add(kv.Key);
			return keys.ToArray();
		}

		/// <summary>
		/// The value of key in category, or null when either is missing.
		/// </summary>
		public string GetValue(string category, string key)
		{
			if (m_Values.ContainsKey(category))
				foreach (KeyValuePair<string, string> kv in m_Values[category])
					if (kv.Key == key)
						return kv.Value;
			return null;
		}

		/// <summary>
		/// Reads an INI file; null when the file is missing. Lines starting with ';' or '#' are
		/// comments.
		/// </summary>
		public static IniStructure ReadIni(string fileName)
		{
			if (!File.Exists(fileName))
				return null;
			IniStructure ini = new IniStructure();
			string category = null;
			foreach (string raw in File.ReadAllLines(fileName))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
					continue;
				if (line[0] == '[' && line.EndsWith("]"))
				{
					category = line.Substring(1, line.Length - 2).Trim();
					ini.AddCategory(category);
				}
				else if (category != null && line.IndexOf('=') > 0)
				{
					int eq = line.IndexOf('=');
					ini.AddValue(category, line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
				}
			}
			return ini;
		}

		/// <summary>
		/// Writes the structure to fileName, the comment first as ';' lines.
		/// </summary>
		public static bool WriteIni(IniStructure ini, string fileName, string comment)
		{
			StringBuilder sb = new StringBuilder();
			if (comment != null)
				foreach (string line in comment.Split('\n'))
					sb.Append("; ").AppendLine(line.TrimEnd('\r'));
			foreach (string category in ini.m_Categories)
			{
				sb.AppendLine().Append('[').Append(category).AppendLine("]");
				foreach (KeyValuePair<string, string> kv in ini.m_Values[category])
					sb.Append(kv.Key).Append('=').AppendLine(kv.Value);
			}
			File.WriteAllText(fileName, sb.ToString());
			return true;
		}
	}
}
