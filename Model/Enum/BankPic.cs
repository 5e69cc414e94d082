/*
 * Each bank and wallet picture choice is tied to a picture key string through its Description
 * attribute, so code reading the key must go through the attribute rather than the member name.
 */
namespace Model.Enum
{
    /// <summary>
    /// Values run from 0 upward in declaration order, so inserting or reordering members changes
    /// every later number, including any that were already stored.
    /// </summary>
    public enum BankPic
    {
        [System.ComponentModel.Description("yinxingqia")]
        银行卡,
        [System.ComponentModel.Description("lingqian")]
        零钱,
        [System.ComponentModel.Description("gongshang")]
        工商银行,
        [System.ComponentModel.Description("pufa")]
        浦发银行,
        [System.ComponentModel.Description("zhongguo")]
        中国银行,
        [System.ComponentModel.Description("guangda")]
        光大银行,
        [System.ComponentModel.Description("zhongxin")]
        中信银行,
        [System.ComponentModel.Description("minsheng")]
        民生银行,
        [System.ComponentModel.Description("huaxia")]
        华夏银行,
        [System.ComponentModel.Description("youzhengchuxu")]
        邮政储蓄银行,
        [System.ComponentModel.Description("ABC")]
        农业银行,
        [System.ComponentModel.Description("zhaoshangyinhang")]
        招商银行,
        [System.ComponentModel.Description("jianshe")]
        建设银行,
        [System.ComponentModel.Description("guangfayinhang")]
        广发银行

    }
}
