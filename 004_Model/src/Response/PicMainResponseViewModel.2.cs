namespace Model.Response
{
    /// <summary>
    /// Picture record returned by id, together with its address and display name.
    /// </summary>
    public class PicMainResponseViewModel
    {
        public int PicId { get; set; }
        public string PicUrl { get; set; }
        public string PicName { get; set; }
    }
}
