/*
 * Holds one DVR's login address and credentials, plus the channel numbers to record from it.
 */
namespace VIM.Record.Protocol
{
    /// <summary>
    /// 硬盘录像机配置
    /// </summary>
    public class DVRConfig
    {
        public string IP { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// 通道号
        /// </summary>
        public int[] Channels { get; set; }
    }
}
