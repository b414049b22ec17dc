// 替身：服务壳程序的工具库
using System;

namespace Skyland.WinServiceShell.Utils
{
    public interface IService
    {
        void Start();
        void Stop();
    }

    public static class LogHelper
    {
        public static void Error(string message)
        {
            Console.Error.WriteLine(message);
        }

        public static void Error(Exception exp)
        {
            Console.Error.WriteLine(exp);
        }
    }
}
