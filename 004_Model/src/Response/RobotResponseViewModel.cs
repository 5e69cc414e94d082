/*
 * Robot settings row: its Id, an ApiKey and SecretKey pair, and an on/off flag.
 */
namespace Model.Response
{
    public class RobotResponseViewModel
    {
        public int Id { get; set; }

        public string ApiKey { get; set; }

        public string SecretKey { get; set; }

        public bool IsOpen { get; set; }
    }
}
