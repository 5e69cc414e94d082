/*
 * One device row with its Imei, memo and account nickname, plus two separate switches: IsOpenRobot
 * and IsOpenKeyWord.
 */
namespace Model.Response
{
    public class RobotKeyWordDeviceResponseViewModel
    {
        public int Id { get; set; }

        public string Imei { get; set; }

        public string DeviceMemo { get; set; }

        public string MyNickName { get; set; }

        public bool IsOpenRobot { get; set; }

        public bool IsOpenKeyWord { get; set; }
    }
}
