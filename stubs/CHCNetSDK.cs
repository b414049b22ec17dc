// 替身：录像机 SDK 与录像机
using System.Collections.Generic;
using System.IO;

namespace HCNetSDK
{
    public static class CHCNetSDK
    {
        private static int lastId;
        private static Dictionary<int, FileStream> files = new Dictionary<int, FileStream>();

        public static int NET_DVR_Login_V30(string ip, int port, string userName, string password)
        {
            return string.IsNullOrEmpty(ip) ? -1 : ++lastId;
        }

        public static int NET_DVR_RealPlay_V40(int userId, int channel)
        {
            return ++lastId;
        }

        /// <summary>
        /// Makes only an empty open file; the real SDK records the stream there.
        /// </summary>
        public static void NET_DVR_SaveRealData(int realHandle, string file)
        {
            files[realHandle] = File.Create(file);
        }

        public static void NET_DVR_StopRealPlay(int realHandle)
        {
            files[realHandle].Dispose();
            files.Remove(realHandle);
        }
    }
}
