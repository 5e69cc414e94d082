/*
 * One menu entry: a display name plus a key string that identifies it.
 */
namespace Model.Response
{
    public class MenusResponseViewModel
    {
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName { get; set; }

        /// <summary>
        /// 菜单值
        /// </summary>
        public string MenuKey { get; set; }
    }
}
