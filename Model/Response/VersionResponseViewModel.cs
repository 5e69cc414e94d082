using System;

namespace Model.Response
{
    /// <summary>
    /// 版本实体返回
    /// </summary>
    public class VersionResponseViewModel
    {
        /// <summary>
        /// 版本号(文件名)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 版本发布说明
        /// </summary>
        public string ReleaseContent { get; set; }

        /// <summary>
        /// 文件大小;
        /// </summary>
        public string Size { get; set; }

        /// <summary>
        /// 路径  为空=落单
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// When the version record was added.
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
