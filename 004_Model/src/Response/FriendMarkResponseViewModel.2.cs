namespace Model.Response
{
    /// <summary>
    /// Links one friend's chat id to one label, carrying both the label id and its name.
    /// </summary>
    public class FriendMarkResponseViewModel
    {
        public int Id { get; set; }
        public string FriendWxId { get; set; }
        public int LabelId { get; set; }
        public string LabelName { get; set; }
    }
}
