using CloudScape.CSRedis;
using CSRedis;
using System;
using System.IO;
using VIM.Record.Tool;
using VIM.RecordService;
using Xunit;

namespace Tests
{
    public class RecordServiceTests
    {
        [Fact]
        public void StartRecordsChannelsAndStopReleasesFiles()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Record", "127.0.0.21");
            // Clears files from earlier runs so that only this run's two files are counted.
            Directory.CreateDirectory(folder).Delete(true);
            RedisOP.RedisManager = new CSRedisClient("127.0.0.1:6379");
            // Channels 1 and 2 of the first DVR give the two files, and the empty IP fails login.
            RedisOP.RedisManager.HSet("basicinformation", "dvrinfo/T001", "[{'IP':'127.0.0.21','Channels':[1,2]},{'IP':'','Channels':[3]}]");
            AppConfigHelper.Default.StationCode = "T001";
            var log = new StringWriter();
            Console.SetError(log);
            var service = new RecordService();

            service.Start();
            string[] files = Directory.GetFiles(folder);
            Assert.Equal(2, files.Length);
            foreach (string file in files)
            {
                // Opening fails while the recording stream still holds the file.
                Assert.Throws<IOException>(() => File.Open(file, FileMode.Open));
            }
            Assert.Contains("登录失败", log.ToString());

            service.Stop();
            foreach (string file in files)
            {
                File.Open(file, FileMode.Open).Dispose();
            }
            RedisOP.RedisManager = null;
            service.Start();
            Assert.Contains("配置为空", log.ToString());
        }
    }
}
