/*
 * Sends profiler samples to DebugTool.FunctionProfiler while enableFunctionProfiler is set. Scope
 * is a struct meant for a using statement: its constructor begins a sample and Dispose ends it, so
 * samples stay paired even when the block exits early or throws.
 */
using UnityEngine;

namespace Framework
{
    public static class ProfilerEx
    {
        public static bool enableFunctionProfiler = true;
        public static bool enableUnityProfiler = true;
        public static bool enableUWAProfiler = true;
        public struct Scope : System.IDisposable
        {
            public Scope(string name, string tag = "")
            {
                ProfilerEx.BeginSample(name, tag);
            }
            public Scope(string name, Object targetObject)
            {
                ProfilerEx.BeginSample(name, targetObject);
            }
            public void Dispose()
            {
                ProfilerEx.EndSample();
            }
        }
        public static void BeginSample(string name, string tag = "")
        {
            if (enableFunctionProfiler) DebugTool.FunctionProfiler.BeginSample(name, tag);
        }

        public static void BeginSample(string name, Object targetObject)
        {
            if (enableFunctionProfiler) DebugTool.FunctionProfiler.BeginSample(name);
        }

        public static void EndSample()
        {
            // Begin and end check the flag separately, so it must keep its value between them or
            // the samples fall out of pairing.
            if (enableFunctionProfiler) DebugTool.FunctionProfiler.EndSample();
        }
    }
}
