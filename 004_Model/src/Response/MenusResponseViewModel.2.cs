namespace Model.Response
{
    /// <summary>
    /// A menu entry. MenuKey identifies the entry and MenuName is its display text.
    /// </summary>
    public class MenusResponseViewModel
    {
        public string MenuName { get; set; }
        public string MenuKey { get; set; }
    }
}
