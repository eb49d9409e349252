// Stand-in for the outside Ini.IniFile helper (a wrapper of the Windows profile functions
// GetPrivateProfileString / WritePrivateProfileString): reads and writes a plain INI file.
using System.Collections.Generic;
using System.IO;

namespace Ini
{
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            // The Windows functions take '\' as a separator; so does this stand-in.
            path = INIPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int section = lines.FindIndex(l => l.Trim() == "[" + Section + "]");
            if (section < 0)
            {
                lines.Add("[" + Section + "]");
                section = lines.Count - 1;
            }
            int end = section + 1;
            while (end < lines.Count && !lines[end].Trim().StartsWith("[")) end++;
            // Section and key names are matched with case here, while the Windows profile
            // functions compare them without regard to case.
            int key = lines.FindIndex(section + 1, end - section - 1, l => l.Split('=')[0].Trim() == Key);
            if (key >= 0) lines[key] = Key + "=" + Value;
            else lines.Insert(end, Key + "=" + Value);
            File.WriteAllLines(path, lines);
        }

        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path)) return "";
            string current = null;
            foreach (string line in File.ReadAllLines(path))
            {
                string l = line.Trim();
                if (l.StartsWith("[") && l.EndsWith("]")) current = l.Substring(1, l.Length - 2);
                else if (current == Section && l.Contains("=") && l.Substring(0, l.IndexOf('=')).Trim() == Key)
                    return l.Substring(l.IndexOf('=') + 1).Trim();
            }
            return "";
        }
    }
}
