/*
 * Stand-in for the NanUI browser library (the embedded Chromium is not rebuilt here). Bootstrap
 * only records the resource folders and assemblies the program registers; no page is rendered.
 */
using System.Collections.Generic;
using System.Reflection;

namespace NetDimension.NanUI
{
    public static class Bootstrap
    {
        /// <summary>
        /// Domain name to the folder or assembly that serves it.
        /// </summary>
        public static readonly Dictionary<string, object> Resources = new Dictionary<string, object>();

        public static bool Load()
        {
            return true;
        }

        public static void RegisterFolderResources(string path, string domainName)
        {
            Resources[domainName] = path;
        }

        public static void RegisterAssemblyResources(Assembly assembly, string baseDir, string domainName)
        {
            Resources[domainName] = assembly;
        }
    }
}
