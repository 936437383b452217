/*
 * Groups diagnostics helpers on a singleton: static hooks onto Unity's log stream, a pid and
 * version lookup, and memory figures in megabytes. GetPid picks its source by network mode and
 * server config, and GetVersion falls back to "0".
 */
using UnityEngine;
using System;
using UnityEngine.Profiling;

namespace Framework
{
    //埋点打印控制器
    public class LogManager : MonoSingleton<LogManager>
    {
        public static void BindLogListener(Application.LogCallback a)
        {
            // Callers pair this with RemoveLogListener so the static event does not keep the
            // delegate alive.
            Application.logMessageReceived += a;
        }

        public static void RemoveLogListener(Application.LogCallback a)
        {
            Application.logMessageReceived -= a;
        }

        private string GetPid()
        {
            string pid = "";
            // An external network always takes the pid from MuInterface. Otherwise a non-zero
            // serverConfigId wins, with MuInterface as the fallback.
            if (MuInterface.Instance.IsExternalNet())
            {
                pid = MuInterface.Instance.GetPid();
            }
            else
            {
                if (Main.instance.serverConfigId != 0)
                {
                    pid = Main.instance.serverConfigId.ToString();
                }
                else
                {
                    pid = MuInterface.Instance.GetPid();
                }
            }
            // Turns a null pid into an empty string, so callers never receive null.
            if (string.IsNullOrEmpty(pid))
            {
                pid = "";
            }
            return pid;
        }

        public void SetVersion(GameVersion version)
        {
            this.version = version.ToString();
        }

        private string GetVersion()
        {
            // A null or empty version is replaced by "0" and stored back.
            if (string.IsNullOrEmpty(version))
            {
                version = "0";
            }
            return this.version;
        }

        public void HttpPostActionSteps(int type)
        {
        }
        
        /// <summary>
        /// Mb
        /// </summary>
        public const float MB = 1048576f;

        /// <summary>
        /// 获取已使用内存 单位Mb
        /// </summary>
        public static int GetUseMemory()
        {
            
            // Reserved profiler bytes are divided by 1048576 and rounded; for example, 157286400
            // bytes gives 150.
            return (int) Math.Round((Profiler.GetTotalReservedMemoryLong()) / LogManager.MB);
        }

        /// <summary>
        /// 获取总内存 单位Mb
        /// </summary>
        public static int GetTotalMemory()
        {
            return SystemInfo.systemMemorySize;
        }

        /// <summary>
        /// 获取空闲内存  单位Mb
        /// </summary>
        public static int GeFreeDiskMemory()
        {
            // Device system memory minus reserved memory, both in MB; this measures RAM, not disk.
            return GetTotalMemory() - GetUseMemory();
        }
        
        
        private string actionStepsUrl = "http://log.game.example/kingapi?action=MobileData";

        private string version = "0";


    }
}
