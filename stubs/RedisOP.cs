// 替身：Redis 操作类，由 CSRedisCore 完成读写
using CSRedis;
using System;

namespace CloudScape.CSRedis
{
    public static class RedisOP
    {
        public static CSRedisClient RedisManager { get; set; } =
            Environment.GetEnvironmentVariable("RedisConnection") is string connection ? new CSRedisClient(connection) : null;
    }
}
