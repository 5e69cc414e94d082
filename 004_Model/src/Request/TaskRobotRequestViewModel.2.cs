using Model.Enum;
using Model.JsModel;

namespace Model.Request
{
    /// <summary>
    /// Task that sets the robot keys for the accounts it targets.
    /// </summary>
    public class TaskRobotRequestViewModel : TaskBase
    {
        public TaskRobotModel TaskContent { get; set; }
    }

    public class TaskRobotModel
    {
        public string ApiKey { get; set; }
        public string SecretKey { get; set; }
    }
}
