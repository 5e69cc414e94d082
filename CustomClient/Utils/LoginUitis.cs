using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Model;
using Model.Response;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CustomClient.Utils
{
    public static class LoginUitis
    {
        /// <summary>
        /// Loads the operator's own accounts after login into LoginInfo, keeping the former list.
        /// </summary>
        public static void GetLastLoginInfo()
        {
            var response = ApiClient.Instance.Get(App.WebApiPath + "deviceme/get/lastfriend");
            if (response.ServerMsg != null && response.ServerMsg.Success)
            {
                LoginInfo.lastlistMyDevicesWx = LoginInfo.listMyDevicesWx;
                LoginInfo.listMyDevicesWx = JsonConvert.DeserializeObject<List<DeviceMeResponseViewModel>>(response.ServerMsg.Context.ToString());
            }
        }
    }
}
