/*
 * Starts one recording worker per recorder config read from a Redis hash, and stops them on
 * shutdown. Start reads this station's field from the "basicinformation" hash and deserializes it
 * as a JSON list of recorder configs. It then builds one worker per config and keeps it in a list
 * shared with Stop. Calling Start twice would add a second set of workers to the same list.
 */
using CloudScape.CSRedis;
using Newtonsoft.Json;
using Skyland.WinServiceShell.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using VIM.Record;
using VIM.Record.Protocol;
using VIM.Record.Tool;

namespace VIM.RecordService
{
    /// <summary>
    /// 录像服务
    /// </summary>
    [Export(typeof(IService))]
    [ExportMetadata("Name", "海康视频录制")]
    public class RecordService : IService
    {
        /// <summary>
        /// Filled by Start and walked by Stop; nothing here ever removes entries.
        /// </summary>
        private List<RecordBLL> recordBLLs = new List<RecordBLL>();
        /// <summary>
        /// 场站编码
        /// </summary>
        private string StationCode = AppConfigHelper.Default.StationCode;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RecordService() 
        {

        }

        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            try
            {
                //Grid表名
                string tableName = "basicinformation";
                //Grid表主键
                string gridKey = $"dvrinfo/{StationCode}";
                //从Grid表读取数据
                var gridData = "";
                List<DVRConfig> dvrConfigs = new List<DVRConfig>();
                try
                {
                    // If the Redis manager is null, gridData keeps its initial value instead of
                    // becoming null, so control goes on to deserialization rather than to the
                    // early return.
                    if (RedisOP.RedisManager != null)
                    {
                        gridData = RedisOP.RedisManager.HGet(tableName, gridKey);
                    }
                }
                catch (Exception exp)
                {
                    // Sends control to the early return below, so no workers start after a failed
                    // read.
                    gridData = null;
                    LogHelper.Error(exp);
                    LogHelper.Error("获取dvr配置失败");
                }
                // A JSON null deserializes to null, and the ?? then keeps the empty list, which is
                // logged as an empty config below.
                if (gridData != null)
                {
                    //反序列化 --> List<DVRConfig>
                    dvrConfigs = JsonConvert.DeserializeObject<List<DVRConfig>>(gridData) ?? dvrConfigs;
                }
                else 
                {
                    LogHelper.Error("RecordService Start() -> 硬盘录像机配置为空！");
                    return;
                }
                //启动录像Task
                if (dvrConfigs.Count > 0)
                {
                    foreach (var dvrConfig in dvrConfigs)
                    {
                        // Each recorder gets its own worker built from its own config entry.
                        // Workers must be kept in this list, because Stop only reaches workers
                        // added here.
                        recordBLLs.Add(new RecordBLL(dvrConfig));
                    }
                }
                else
                {
                    LogHelper.Error("RecordService.Start() error -> 硬盘录像机配置为空！");
                }
            }
            catch (Exception exp)
            {
                // Workers added before an exception stay in the list, so Stop still reaches them.
                LogHelper.Error("RecordService Start() -> " + exp.ToString());
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            if (recordBLLs != null)
            {
                foreach (var item in recordBLLs)
                {
                    // Workers are stopped in the order Start created them.
                    item.Stop();
                }
            }
        }
    }
}
