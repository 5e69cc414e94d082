/*
 * One release: its name, release notes, size as text, file path and when it was added.
 */
using System;

namespace Model.Response
{
    public class VersionResponseViewModel
    {
        public string Name { get; set; }

        public string ReleaseContent { get; set; }

        public string Size { get; set; }

        public string Path { get; set; }

        public DateTime AddTime { get; set; }
    }
}
