/*
 * Two small bodies: one carries a ban word's text, the other only a word's Id, for calls that act
 * on one existing word.
 */
namespace Model.Request
{
   public class BanWordRequestViewModel :RequestViewModelBase
   {
       /// <summary>
       /// 关键词
       /// </summary>
        public string Context { get; set; }
    }

    public class BanWordIdRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 关键词ID
        /// </summary>
        public int Id { get; set; }
    }
}
