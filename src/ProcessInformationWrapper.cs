/*
 * On Windows 6.2 or later, SwitchToHighQoS builds a power-throttling state for the current process
 * and returns the result of Win32_SetProcessInformation.SetProcessInfo. On earlier versions it
 * returns false without calling it.
 */
using System;
using System.Diagnostics;

namespace Intelligent_standby_list_cleaner_ISLC
{
    public class ProcessInformationWrapper
    {
        public static bool SwitchToHighQoS()
        {
            if (IsWindows8OrLater())
            {
                var processPowerThrottling = new Win32_SetProcessInformation.PROCESS_POWER_THROTTLING_STATE();

                processPowerThrottling.Version = Win32_SetProcessInformation.PROCESS_POWER_THROTTLING_CURRENT_VERSION;
                processPowerThrottling.ControlMask = Win32_SetProcessInformation.PROCESS_POWER_THROTTLING_IGNORE_TIMER_RESOLUTION;
                // The control mask sets the ignore-timer-resolution flag while the state mask
                // leaves it clear, which turns that throttling off.
                processPowerThrottling.StateMask = 0;

                // Disposing the Process releases it once the call returns.
                using (var p = Process.GetCurrentProcess())
                {
                    return Win32_SetProcessInformation.SetProcessInfo(p.Handle,
                        Win32_SetProcessInformation.PROCESS_INFORMATION_CLASS.ProcessPowerThrottling,
                        processPowerThrottling);
                }
            }

            return false;
        }

        private static bool IsWindows8OrLater()
        {
            var version = Environment.OSVersion.Version;

            // Examples: 6.1 fails, while 6.2 and 10.0 pass.
            if ((version.Major > 6) || ((version.Major == 6 && version.Minor >= 2)))
                return true;

            return false;
        }
    }
}
