using System;

namespace VIM.Record.Tool
{
    /// <summary>
    /// 配置帮助类
    /// </summary>
    public class AppConfigHelper
    {
        /// <summary>
        /// 默认配置
        /// </summary>
        public static AppConfigHelper Default = new AppConfigHelper();

        /// <summary>
        /// 场站编码
        /// </summary>
        public string StationCode { get; set; } = Environment.GetEnvironmentVariable("StationCode");
    }
}
