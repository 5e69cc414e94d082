/*
 * A task request with no fields beyond TaskBase's taskid and the base request.
 */
namespace Model.Request
{
    public class TaskZombiePowderRequestViewModel : TaskBase
    {
    }
}
