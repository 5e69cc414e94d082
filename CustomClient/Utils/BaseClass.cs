using System;

namespace CustomClient.Utils
{
    /// <summary>
    /// Conversions that treat null as empty, usable as extension or static calls.
    /// </summary>
    public static class BaseClass
    {
        public static string ConvertToString(this object obj)
        {
            return obj == null || obj == DBNull.Value ? string.Empty : obj.ToString();
        }

        /// <summary>
        /// True for null and for a value whose text is empty.
        /// </summary>
        public static bool IsNull(this object obj)
        {
            return obj.ConvertToString() == string.Empty;
        }

        public static int ConvertToInt32(this object obj)
        {
            int.TryParse(obj.ConvertToString(), out var value);
            return value;
        }

        public static DateTime ConvertToDateTime(this object obj)
        {
            DateTime.TryParse(obj.ConvertToString(), out var value);
            return value;
        }
    }
}
