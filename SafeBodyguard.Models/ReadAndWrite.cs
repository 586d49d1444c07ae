/*
 * Static helpers for text files: appending lines, reading a file into comma-and-line separated
 * fields, emptying a file, and appending timestamped error or log entries. Each method opens and
 * closes its own stream, so calls share no state.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace SafeBodyguard.Models
{
    public static class ReadAndWrite
    {
        public static void WriteByPath(string path, string text)
        {
            // Treats all but the last 8 characters of path as the folder and creates it when
            // absent; a path shorter than 8 characters throws.
            if (!Directory.Exists(path.Substring(0, path.Length - 8)))
            {
                Directory.CreateDirectory(path.Substring(0, path.Length - 8));
            }
            StreamWriter sw = new StreamWriter(path, true, Encoding.Default);

            sw.WriteLine(text);
            sw.Close();
        }

        public static string[] ReadByPath(string path)
        {
            try
            {
                StreamReader sr = new StreamReader(path);
                string str = sr.ReadToEnd();
                string[] str1 = new string[100];
                // Line breaks become commas, so "a,b\r\nc" splits into a, b and c; a trailing
                // newline adds an empty last field.
                str = str.Replace("\r\n", ",");
                str1 = str.Split(',');

                sr.Close();

                return str1;
            }
            catch (Exception)
            {
                // Any read failure yields a one-element array holding null.
                return new string[1];
            }
        }

        public static void ClearByPath(string path)
        {
                StreamWriter sr = new StreamWriter(path);

                sr.Write("");

                sr.Close();
        }

        public static void WriteError(string path, string error)
        {
            StreamWriter sw = new StreamWriter(path, true);

            sw.WriteLine(DateTime.Now.ToString());
            sw.WriteLine("-----------------------------------------");
            sw.WriteLine(error);
            sw.WriteLine("*****************************************");

            sw.Close();
        }

        public static void Write(string test)
        {
            string str = Application.StartupPath + "\\log\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".xml";

            // The date plus ".xml" is 14 characters, so cutting 14 leaves the path ending in
            // \log\.
            if (!Directory.Exists(str.Substring(0, str.Length - 14)))
            {
                Directory.CreateDirectory(str.Substring(0, str.Length - 14));
            }
            StreamWriter sw = new StreamWriter(str, true, Encoding.Default);

            sw.WriteLine(DateTime.Now.ToString());
            sw.WriteLine(test);
            sw.Close();
        }
    }
}
