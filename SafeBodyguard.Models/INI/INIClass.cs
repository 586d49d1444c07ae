/*
 * Reads and writes key=value entries under [section] headers in a text file, matching section and
 * key names without regard to case. Each call loads the whole file through Load and locates the
 * key with Find. A write then rewrites the entire file with CRLF line ends, in the encoding
 * detected on read. A missing file reads as empty, and a write creates it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SafeBodyguard.Models.INI
{
    //ini文件读写：[节] 下的 键=值，节和键不分大小写
    public class INIClass
    {
        // The file is written back in the encoding it was read in: with its byte order mark if it
        // has one, else in the system code page (UTF-8 without a mark where that is the default).
        private static readonly Encoding FileEncoding = Encoding.Default.CodePage == 65001 ? new UTF8Encoding(false) : Encoding.Default;

        /// <summary>
        /// The file is reopened on every call, so changing this switches files between calls.
        /// </summary>
        public string inipath;

        public INIClass(string INIPath)
        {
            inipath = INIPath;
        }

        //写入ini文件
        public void IniWriteValue(string Section, string Key, string Value)
        {
            Encoding encoding;
            List<string> lines = Load(out encoding);
            int end;
            int at = Find(lines, Section, Key, out end);
            string line = Key + "=" + Value;
            if (at >= 0)
            {
                // The whole line is replaced, so spacing or trailing text on the old line is lost.
                lines[at] = line;
            }
            else if (end < 0)
            {
                lines.Add("[" + Section + "]");
                lines.Add(line);
            }
            else
            {
                // The new entry goes after the section's last non-blank line, so blank lines after
                // the section stay below it.
                lines.Insert(end, line);
            }
            // A trailing CRLF is added, and lines that ended in LF alone are rewritten with CRLF.
            File.WriteAllText(inipath, string.Join("\r\n", lines.ToArray()) + "\r\n", encoding);
        }

        //读出ini文件，没有文件或键时为""
        public string IniReadValue(string Section, string Key)
        {
            Encoding encoding;
            List<string> lines = Load(out encoding);
            int end;
            int at = Find(lines, Section, Key, out end);
            if (at < 0)
            {
                return "";
            }
            // The value is everything after the first =, trimmed, so "Port = a=b " gives "a=b".
            return lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
        }

        private List<string> Load(out Encoding encoding)
        {
            List<string> lines = new List<string>();
            encoding = FileEncoding;
            if (!File.Exists(inipath))
            {
                return lines;
            }
            using (StreamReader sr = new StreamReader(inipath, FileEncoding, true))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                // This is taken after reading because the byte order mark is detected only once
                // the stream has been read.
                encoding = sr.CurrentEncoding;
            }
            return lines;
        }

        // Returns the line of the key, or -1; end is the line after the section's last entry,
        // or -1 when the section is missing.
        private static int Find(List<string> lines, string section, string key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string t = lines[i].Trim();
                if (t.StartsWith("[") && t.EndsWith("]"))
                {
                    inSection = string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        // Pointing end just past the header means an empty section gets new
                        // entries directly under it.
                        end = i + 1;
                    }
                }
                else if (inSection && t.Length > 0)
                {
                    end = i + 1;
                    int eq = t.IndexOf('=');
                    // Lines without =, or starting with =, are never keys. With duplicate keys the
                    // first one wins.
                    if (eq > 0 && string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
