/*
 * Stand-in for the client's updater (another program, not rebuilt here). It downloads nothing: it
 * takes the server version that the client saved in Local.VernameServer into Local.VerName, so the
 * next start of the client passes the version check.
 */
using CustomClient.AppData;
using CustomClient.Utils;
using Model.Response;
using Newtonsoft.Json;

namespace CustomClient.Update
{
    static class Program
    {
        static void Main()
        {
            var server = FileHelper.GetFileStr(Local.VernameServer);
            if (server == "") return;
            FileHelper.SetFileStr(Local.VerName, JsonConvert.DeserializeObject<VersionResponseViewModel>(server).Name);
        }
    }
}
