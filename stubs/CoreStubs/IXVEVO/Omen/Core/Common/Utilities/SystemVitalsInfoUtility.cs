// Stand-in for the system vitals service: while anyone listens, it hands each listener the GPU and then the CPU
// reading once a second, as the performance monitor's pipe messages (FuncType, PerformanceMonitorData_Simple as
// JSON). CPU utilisation is measured on this machine from its processes' processor time; what .NET does not give
// comes from IXVEVO_SYSTEM_VITALS ("CpuTemperature=60,GpuUtilization=30,GpuTemperature=55"; CpuUtilization there
// overrides the measured one), and is -1, the callers' mark of no reading, when not set.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using IXVEVO.Omen.Core.Common.PipeUtility;
using Newtonsoft.Json;

namespace IXVEVO.Omen.Core.Common.Utilities
{
    public class SystemVitalsInfoUtility
    {
        private const string VitalsVariable = "IXVEVO_SYSTEM_VITALS";

        private readonly Dictionary<object, Action<object>> _callbacks = new Dictionary<object, Action<object>>();
        private Timer _timer;
        private Dictionary<int, TimeSpan> _lastCpuTimes = new Dictionary<int, TimeSpan>();
        private DateTime _lastSample;

        public static SystemVitalsInfoUtility Instance { get; } = new SystemVitalsInfoUtility();

        public void AddPerformanceMonitorCallback(object owner, Action<object> callback)
        {
            lock (_callbacks)
            {
                _callbacks[owner] = callback;
                _timer ??= new Timer(_ => Deliver(), null, TimeSpan.Zero, TimeSpan.FromSeconds(1));
            }
        }

        public void DismissPerformanceMonitorCallback(object owner)
        {
            lock (_callbacks)
            {
                _callbacks.Remove(owner);
                if (_callbacks.Count == 0)
                {
                    _timer?.Dispose();
                    _timer = null;
                }
            }
        }

        private void Deliver()
        {
            var set = (Environment.GetEnvironmentVariable(VitalsVariable) ?? string.Empty).Split(',')
                .Select(pair => pair.Split('=')).Where(pair => pair.Length == 2 && int.TryParse(pair[1], out _))
                .ToDictionary(pair => pair[0].Trim(), pair => int.Parse(pair[1]), StringComparer.OrdinalIgnoreCase);
            int Reading(string name, int measured = -1) => set.TryGetValue(name, out int value) ? value : measured;
            int cpuUsage = MeasureCpuUsage();
            var messages = new[]
            {
                Message(FuncType.GET_GPU_PERF_DATA, Reading("GpuUtilization"), Reading("GpuTemperature")),
                Message(FuncType.GET_CPU_PERF_DATA, Reading("CpuUtilization", cpuUsage), Reading("CpuTemperature")),
            };
            Action<object>[] callbacks;
            lock (_callbacks)
            {
                callbacks = _callbacks.Values.ToArray();
            }
            foreach (var message in messages)
            {
                foreach (var callback in callbacks)
                {
                    // One listener's fault stops neither the others nor the next reading.
                    try { callback(message); } catch (Exception) { }
                }
            }
        }

        private static PerseusRevMsg Message(FuncType type, int usage, int temperature) => new PerseusRevMsg
        {
            FuncType = (int)type,
            SendParameter = JsonConvert.SerializeObject(new PerformanceMonitorData_Simple { UsageInt = usage, TemperatureInt = temperature }),
        };

        /// <summary>The share of all processors' time that this machine's processes used since the last reading, 0-100.</summary>
        private int MeasureCpuUsage()
        {
            var cpuTimes = new Dictionary<int, TimeSpan>();
            foreach (var process in Process.GetProcesses())
            {
                // Processes of other users may not be read; they are left out.
                try { cpuTimes[process.Id] = process.TotalProcessorTime; } catch (Exception) { }
                process.Dispose();
            }
            var now = DateTime.UtcNow;
            // Only processes seen at both readings count, so one that ended does not take its time away.
            double used = cpuTimes.Where(p => _lastCpuTimes.ContainsKey(p.Key)).Sum(p => (p.Value - _lastCpuTimes[p.Key]).TotalMilliseconds);
            double share = _lastSample == default ? 0 : used / ((now - _lastSample).TotalMilliseconds * Environment.ProcessorCount);
            _lastCpuTimes = cpuTimes;
            _lastSample = now;
            return (int)Math.Clamp(share * 100, 0, 100);
        }
    }
}
