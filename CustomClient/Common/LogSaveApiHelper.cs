using CustomClient.AppData;
using Model.Request;

namespace CustomClient.Common
{
    /// <summary>
    /// Records an operator's action in the server's operation log.
    /// </summary>
    public static class LogSaveApiHelper
    {
        public static void SaveLog(string action, string actionName, string actionValue)
        {
            ApiClient.Instance.Post(App.WebApiPath + "log/save", new PCLogRequestViewModel { Action = action, ActionName = actionName, ActionValue = actionValue });
        }
    }
}
