// Stand-in for the system vitals service: keeps who listens for CPU/GPU readings.
using System;
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Common.Utilities
{
    public class SystemVitalsInfoUtility
    {
        private readonly Dictionary<object, Action<object>> _callbacks = new Dictionary<object, Action<object>>();

        public static SystemVitalsInfoUtility Instance { get; } = new SystemVitalsInfoUtility();

        public void AddPerformanceMonitorCallback(object owner, Action<object> callback)
        {
            lock (_callbacks)
            {
                _callbacks[owner] = callback;
            }
        }

        public void DismissPerformanceMonitorCallback(object owner)
        {
            lock (_callbacks)
            {
                _callbacks.Remove(owner);
            }
        }
    }
}
