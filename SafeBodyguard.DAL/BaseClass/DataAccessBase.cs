/*
 * Every data service derives from this class and owns one open SQLite connection until Dispose.
 * Query text passes through Translate, which rewrites #date# literals and locale-formatted quoted
 * dates into the fixed sortable text that ToDb gives DateTime parameters, so stored and compared
 * dates share one format. The parameterised ExecuteNonQuerySql skips Translate.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using SafeBodyguard.Models.Framework;
/// <summary>
/// DataAccessBase 数据支持类
/// SQLite (Mono.Data.Sqlite) stands in here for the Access (Jet OLE DB) engine: the file named by the
/// connection string is opened as an SQLite database, given the schema when it is new, and the Jet
/// date literals of the given SQL are turned into SQLite date text before each statement runs.
/// </summary>

namespace SafeBodyguard.DAL.BaseClass
{
    public class DataAccessBase : IDisposable
    {
        //日期一律以这种可排序的文本保存
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Matches a single-quoted literal, with '' as an escaped quote, or a #...# literal holding
        /// no # or '. Because the scan runs left to right, a # inside a quoted string is consumed
        /// with that string and never read as a date.
        /// </summary>
        private static readonly Regex Literal = new Regex("'(?:[^']|'')*'|#[^#']*#");

        private SqliteConnection conn;

        public DataAccessBase()
        {
            string path = Regex.Match(Configuration.GetDataConnectionString(""), "data source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Replace('\\', '/');
            // Must be checked before Open, since opening a missing SQLite file creates it empty.
            bool isnew = !File.Exists(path);
            conn = new SqliteConnection("Data Source=" + path);
            conn.Open();
            if (isnew)
            {
                using (StreamReader reader = new StreamReader(typeof(DataAccessBase).Assembly.GetManifestResourceStream("Schema.sql")))
                {
                    ExecuteNonQuerySql(reader.ReadToEnd());
                }
            }
        }

        /// <summary>
        /// 按SQL填充表
        /// </summary>
        protected void AutoFill(DataTable dt, string sql)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(Translate(sql), conn))
            {
                adapter.Fill(dt);
            }
        }

        /// <summary>
        /// 按行状态把表写回数据库
        /// </summary>
        protected void AutoUpdate(DataTable dt, string tableName)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter("select * from " + tableName, conn))
            using (SqliteCommandBuilder builder = new SqliteCommandBuilder(adapter))
            {
                builder.QuotePrefix = "[";
                builder.QuoteSuffix = "]";
                // OverwriteChanges makes the generated update and delete commands match rows by
                // primary key only, so the table needs a key for them to be built.
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                adapter.RowUpdating += delegate(object sender, RowUpdatingEventArgs e)
                {
                    foreach (SqliteParameter p in e.Command.Parameters)
                    {
                        // DateTime values are stored as the same sortable text, not in the
                        // provider's own date form.
                        p.Value = ToDb(p.Value);
                    }
                };
                adapter.Update(dt);
            }
        }

        /// <summary>
        /// 执行SQL
        /// </summary>
        protected int ExecuteNonQuerySql(string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(Translate(sql), conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行带参数的SQL，values 依次是 @p0、@p1…；日期以同一种可排序文本传入
        /// </summary>
        protected int ExecuteNonQuerySql(string sql, params object[] values)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // The SQL is not passed through Translate, so dates must come as parameters;
                    // @p0 binds values[0], @p1 binds values[1], and so on.
                    cmd.Parameters.AddWithValue("@p" + i, ToDb(values[i]));
                }
                return cmd.ExecuteNonQuery();
            }
        }

        //参数值：日期换成可排序的日期文本，其余照旧
        private static object ToDb(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture) : value;
        }

        //#日期#，以及按本机格式写成的'日期'，换成可排序的日期文本
        private static string Translate(string sql)
        {
            return Literal.Replace(sql, delegate(Match m)
            {
                string text = m.Value.Substring(1, m.Value.Length - 2);
                DateTime date;
                // A # date parses in any form DateTime.TryParse accepts; quoted text only in the
                // current culture's general "G" format, so only text in exactly that format is
                // rewritten.
                if (m.Value[0] == '#' ? DateTime.TryParse(text, out date) : DateTime.TryParseExact(text, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                {
                    return "'" + date.ToString(DateFormat, CultureInfo.InvariantCulture) + "'";
                }
                // An unparsed #...# still becomes quoted text; an unparsed quoted string is left
                // as it was.
                return m.Value[0] == '#' ? "'" + text + "'" : m.Value;
            });
        }

        public void Dispose()
        {
            conn.Dispose();
        }
    }
}
