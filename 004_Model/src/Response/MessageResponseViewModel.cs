namespace Model.Response
{
    /// <summary>
    /// One message of a chat's history.
    /// </summary>
    public class MessageResponseViewModel : MessageDetailResponseViewModel
    {
    }
}
