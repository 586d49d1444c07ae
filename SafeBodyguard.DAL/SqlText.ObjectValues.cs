using System;
using System.Globalization;

namespace SafeBodyguard.DAL
{
    /// <summary>
    /// SQL 语句拼接辅助类
    /// </summary>
    internal static partial class SqlText
    {
        /// <summary>
        /// 字符串值，单引号转义
        /// </summary>
        /// <param name="value">值</param>
        public static string Text(object value)
        {
            // A null value becomes an empty string, so the caller's surrounding quotes yield ''
            // rather than NULL.
            if (value == null)
            {
                return "";
            }
            // Doubling each single quote keeps the value inside its quoted literal, e.g. O'Brien
            // becomes O''Brien.
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// 数字值，不是数字时返回 NULL
        /// </summary>
        /// <param name="value">值</param>
        public static string Number(object value)
        {
            if (value == null)
            {
                return "NULL";
            }
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            decimal number;
            // Only plain integers or decimals pass, so "12", "-3" and "1.5" go through while
            // "1e3", "1,000" or any text becomes NULL.
            if (decimal.TryParse(text, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                // The trimmed text is returned as written, not the parsed decimal, so "007" stays
                // "007".
                return text;
            }
            // NULL in a comparison such as "sbid = NULL" matches no rows, so a bad id selects or
            // deletes nothing.
            return "NULL";
        }
    }
}
