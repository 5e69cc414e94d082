namespace Model.Request
{
    /// <summary>
    /// Pairs a device IMEI with the account bound to it.
    /// </summary>
    public class MyWxRequestViewModel:RequestViewModelBase
    {
       public string DeviceIMEI { get; set; }   
       public string MyWxId { get; set; } 
    }
}
