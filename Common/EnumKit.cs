/*
 * Turns enum fields into display lists. GetDescriptions gathers every field carrying
 * EnumDescriptionAttribute into EnumInfoModel entries and caches them per enum type. GetText looks
 * a number up in that list. GetEnumDescription instead reads the standard DescriptionAttribute of
 * a single value, falling back to its name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Common
{
    /// <summary>
    /// 枚举类
    /// </summary>
    public class EnumKit
    {
        private static object syncObj = new object();
        /// <summary>
        /// Maps an enum's full type name to the list built on its first lookup. Entries are never
        /// removed.
        /// </summary>
        private static System.Collections.Hashtable cachedEnum = new System.Collections.Hashtable();        

        //获取描述信息
        public static string GetEnumDescription(System.Enum enumValue)
        {
            // The value must match one named field. An undefined number or a flags combination
            // makes GetField return null, and the next line then throws.
            string value = enumValue.ToString();
            System.Reflection.FieldInfo field = enumValue.GetType().GetField(value);
            object[] objs = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);    //获取描述属性
            if (objs.Length == 0)    //当描述属性没有时，直接返回名称
                return value;
            System.ComponentModel.DescriptionAttribute descriptionAttribute = (System.ComponentModel.DescriptionAttribute)objs[0];
            return descriptionAttribute.Description;
        }
        public static string GetText(System.Type enumType, int intValue)
        {
            // Only fields carrying EnumDescriptionAttribute can match. An unmatched value or a
            // null Text gives an empty string.
            var list = GetDescriptions(enumType);
            if (!list.Any(e => e.Value == intValue))
                return string.Empty;

            return list.FirstOrDefault(e => e.Value == intValue).Text ?? string.Empty;
        }
        /// <summary>
        /// 根据枚举类获得描述列表集合
        /// </summary>
        /// <param name="enumType"></param>
        public static List<EnumInfoModel> GetDescriptions(System.Type enumType, string group = "")
        {
            var descriptions = new List<EnumInfoModel>();
            // A non-enum type skips all lookups and yields an empty list.
            if (enumType.IsEnum)
            {
                if (!cachedEnum.ContainsKey(enumType.FullName))
                {
                    System.Reflection.FieldInfo[] fields = enumType.GetFields(); //获取枚举值                
                    foreach (var fd in fields)
                    {
                        EnumDescriptionAttribute attribute = (EnumDescriptionAttribute)fd.GetCustomAttribute(typeof(EnumDescriptionAttribute), false);
                        if (attribute != null)
                        {
                            // The unboxing cast to int only succeeds for enums whose underlying
                            // type is int.
                            descriptions.Add(new EnumInfoModel
                            {
                                Value = (int)fd.GetValue(null),
                                Text = attribute.Text,
                                Order = attribute.Order,
                                Group = attribute.Group,
                                Remark = attribute.Remark,
                                FieldName = fd.Name
                            });
                        }
                    }
                    // Two threads can both build the list. The lock plus the inner check makes
                    // only the first Add happen; a second Add of the same key would throw
                    // ArgumentException.
                    if (!cachedEnum.ContainsKey(enumType.FullName))
                    {
                        lock (cachedEnum)
                        {
                            if (!cachedEnum.ContainsKey(enumType.FullName))
                            {
                                cachedEnum.Add(enumType.FullName, descriptions);
                            }
                        }
                    }
                }
                else
                {
                    descriptions = (List<EnumInfoModel>)cachedEnum[enumType.FullName];
                }
            }
            // The group filter is an exact match. Both paths return a new list sorted by Order, so
            // callers never receive the cached list itself, and ties keep the order they were
            // gathered in.
            if (!string.IsNullOrEmpty(group))
                return descriptions.Where(m => m.Group == group).OrderBy(m => m.Order).ToList();
            return descriptions.OrderBy(m => m.Order).ToList();
        }
    }
}
