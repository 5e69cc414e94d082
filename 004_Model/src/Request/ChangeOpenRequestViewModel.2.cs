namespace Model.Request
{
    /// <summary>
    /// A generic switch on or off for the record with the given Id.
    /// </summary>
    public  class ChangeOpenRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public bool IsOpen { get; set; }
    }
}
