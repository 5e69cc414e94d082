using Common;
using System;
using System.IO;

namespace CustomClient.Utils
{
    /// <summary>
    /// Converts voice files between mp3 and the phones' amr with the ffmpeg beside the program.
    /// </summary>
    public class SilkProvider
    {
        private static readonly SilkProvider Instance = new SilkProvider();

        public static SilkProvider GetInstance()
        {
            return Instance;
        }

        public bool ConvertMp3ToAmr(string mp3Path, string amrPath)
        {
            return Convert(mp3Path, amrPath, "-ar 8000 -ac 1");
        }

        public bool ConvertAmrToMp3(string amrPath, string mp3Path)
        {
            return Convert(amrPath, mp3Path, "");
        }

        internal static bool Convert(string from, string to, string options)
        {
            string output = "", error = "";
            var code = CmdUtils.ExecuteCommand($"\"{Environment.CurrentDirectory}/ffmpeg/ffmpeg.exe\" -y -loglevel error -i \"{from}\" {options} \"{to}\"", ref output, ref error);
            if (code != 0) MyLog.LogE("音频转换失败 " + from + " " + error);
            return code == 0 && File.Exists(to);
        }
    }
}
