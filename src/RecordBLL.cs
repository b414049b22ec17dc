/*
 * Logs in to one DVR and starts saving a live stream for each configured channel into Record/IP
 * under the app folder. It keeps the play handles so that Stop can end those streams later.
 */
using HCNetSDK;
using Skyland.WinServiceShell.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using VIM.Record.Protocol;

namespace VIM.Record
{
    /// <summary>
    /// 录像
    /// </summary>
    public class RecordBLL
    {
        private List<int> realHandles = new List<int>();

        /// <summary>
        /// 构造函数：登录并录制每个通道
        /// </summary>
        public RecordBLL(DVRConfig dvrConfig)
        {
            int userId = CHCNetSDK.NET_DVR_Login_V30(dvrConfig.IP, dvrConfig.Port, dvrConfig.UserName, dvrConfig.Password);
            // A negative user ID means the login failed, so the constructor returns with no
            // handles and Stop then has nothing to stop.
            if (userId < 0)
            {
                LogHelper.Error($"硬盘录像机 {dvrConfig.IP} 登录失败！");
                return;
            }
            string folder = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Record", dvrConfig.IP)).FullName;
            foreach (int channel in dvrConfig.Channels)
            {
                int realHandle = CHCNetSDK.NET_DVR_RealPlay_V40(userId, channel);
                // The name is the channel plus the start time to the second, for example 2_ then
                // yyyyMMddHHmmss, then .mp4.
                CHCNetSDK.NET_DVR_SaveRealData(realHandle, Path.Combine(folder, $"{channel}_{DateTime.Now:yyyyMMddHHmmss}.mp4"));
                realHandles.Add(realHandle);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            foreach (int realHandle in realHandles)
            {
                CHCNetSDK.NET_DVR_StopRealPlay(realHandle);
            }
        }
    }
}
