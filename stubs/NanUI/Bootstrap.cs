/*
 * Stand-in for the NanUI browser library (the embedded Chromium is not rebuilt here). No page is
 * rendered, so the resource folders and assemblies the program registers serve nothing.
 */
using System.Reflection;

namespace NetDimension.NanUI
{
    public static class Bootstrap
    {
        public static bool Load()
        {
            return true;
        }

        public static void RegisterFolderResources(string path, string domainName)
        {
        }

        public static void RegisterAssemblyResources(Assembly assembly, string baseDir, string domainName)
        {
        }
    }
}
