using Model.Enum;
using Model.JsModel;

namespace Model.Request
{
    /// <summary>
    /// Like task; the type name is spelled Priase.
    /// </summary>
    public class TaskPriaseRequestViewModel : TaskBase
    {
        public TaskPriaseModel TaskContent { get; set; }
    }

    public class TaskPriaseModel
    {
        public int PraiseCount { get; set; }
    }
}
