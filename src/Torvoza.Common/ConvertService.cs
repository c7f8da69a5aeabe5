/*
 * Lenient conversions that never throw: null and DBNull become '', 0 or false, and unparsable text
 * becomes 0 or false. The same file holds the logged-in user ID and a MaxSizeCount option that is
 * read from SystemOption again on every access.
 */
using System;

namespace Torvoza.Common
{
    /// <summary>
    /// 类型转换：空值与无法转换的值取默认值
    /// </summary>
    public static class ConvertService
    {
        public static string ConvertToString(object value)
        {
            return value == null || value is DBNull ? "" : value.ToString();
        }

        public static int ConvertToInt(object value)
        {
            if (value is bool) return (bool)value ? 1 : 0;
            int result;
            // Text is trimmed before parsing, so ' 12 ' gives 12, while '12.5' or 'abc' gives 0.
            return int.TryParse(ConvertToString(value).Trim(), out result) ? result : 0;
        }

        public static bool ConvertToBool(object value)
        {
            if (value is bool) return (bool)value;
            string text = ConvertToString(value).Trim();
            // Only '1' and 'true' in any letter case count as true, so 'yes' or '2' give false.
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// 全局对象：登录用户
    /// </summary>
    public static class GlobalObject
    {
        public static string UserID = "";
    }

    /// <summary>
    /// 系统选项缓存
    /// </summary>
    public static class CacheManager
    {
        /// <summary>系统选项 MaxSizeCount。</summary>
        public static int MaxSizeCount
        {
            get { return ConvertService.ConvertToInt(BusinessCommon.GetOption("MaxSizeCount")); }
        }
    }
}
