/*
 * Prepares values for splicing into SQL text: Quote doubles single quotes, Number lets through
 * only signed decimal text and otherwise gives NULL, and Date strips # marks.
 */
using System;
using System.Globalization;
/// <summary>
///SqlText 拼接sql语句时对取值进行处理
/// </summary>

namespace SafeBodyguard.DAL
{
    internal static partial class SqlText
    {
        /// <summary>
        /// 字符串取值，单引号转义
        /// </summary>
        /// <param name="value"></param>
        public static string Quote(string value)
        {
            // A null value stays null here, not an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 数字取值，不是数字时返回NULL
        /// </summary>
        /// <param name="value"></param>
        public static string Number(string value)
        {
            decimal number;
            // A string argument binds to this overload rather than the object one. The text is
            // trimmed before parsing, so " -2.5 " returns "-2.5", while "1,000" or "1e3" return
            // NULL.
            if (value != null && decimal.TryParse(value.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                return value.Trim();
            }
            return "NULL";
        }
        /// <summary>
        /// 日期取值，去掉#号
        /// </summary>
        /// <param name="value"></param>
        public static string Date(string value)
        {
            return value == null ? null : value.Replace("#", "");
        }
    }
}
