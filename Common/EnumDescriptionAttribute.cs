/*
 * Attribute for enums or enum fields that carries display text plus order, group and remark.
 * EnumKit.GetDescriptions reads it from each field to build EnumInfoModel entries.
 */
using System;

namespace Common
{
    /// <summary>
    /// Description特性 的扩展类，可以提供 分组、排序 等特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        public String Text { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// 分组
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        public EnumDescriptionAttribute()
        {

        }
        public EnumDescriptionAttribute(String text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Constructors chain, so Text is set first, then Order, then Group. Remark is set only as
        /// a named argument, e.g. [EnumDescription("A", 2, "g", Remark = "r")].
        /// </summary>
        public EnumDescriptionAttribute(String text, int order)
            : this(text)
        {
            this.Order = order;
        }
        public EnumDescriptionAttribute(string text, int order, string group)
            : this(text, order)
        {
            this.Group = group;
        }

    }
}
