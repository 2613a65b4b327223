/*
 * Wraps the kernel32 GetProcessInformation and SetProcessInformation calls for the memory-priority
 * and power-throttling information classes. Each wrapper maps the requested class to a managed
 * struct type, allocates an unmanaged buffer of that struct's marshalled size, makes the native
 * call on it and frees it before returning. Set copies the caller's boxed struct into the buffer
 * first, and Get copies the buffer back out into a new boxed struct. Any other class returns false
 * without calling native code.
 */
using System;
using System.Runtime.InteropServices;
namespace Intelligent_standby_list_cleaner_ISLC
{
    class Win32_SetProcessInformation
    {
        [DllImport("kernel32.dll", SetLastError = false)]
        public static extern int GetProcessInformation(IntPtr hProcess, PROCESS_INFORMATION_CLASS ProcessInformationClass, IntPtr ProcessInformation, int ProcessInformationSize);

        [DllImport("kernel32.dll", SetLastError = false)]
        public static extern bool SetProcessInformation(IntPtr hProcess, PROCESS_INFORMATION_CLASS ProcessInformationClass, IntPtr ProcessInformation, int ProcessInformationSize);

        /// <summary>
        /// Members take implicit values 0, 1, 2 and so on in declaration order, and that integer is
        /// what the native calls receive, so inserting or reordering members changes which class is
        /// requested.
        /// </summary>
        public enum PROCESS_INFORMATION_CLASS
        {
            ProcessMemoryPriority,
            ProcessMemoryExhaustionInfo,
            ProcessAppMemoryInfo,
            ProcessInPrivateInfo,
            ProcessPowerThrottling,
            ProcessReservedValue1,
            ProcessTelemetryCoverageInfo,
            ProcessProtectionLevelInfo,
            ProcessLeapSecondInfo,
            ProcessMachineTypeInfo,
            ProcessInformationClassMax
        }

        /// <summary>
        /// Version fills PROCESS_POWER_THROTTLING_STATE.Version, and the other two are bit flags
        /// combined into its ControlMask and StateMask.
        /// </summary>
        public const int PROCESS_POWER_THROTTLING_CURRENT_VERSION = 1;
        public const int PROCESS_POWER_THROTTLING_EXECUTION_SPEED = 0x1;
        public const int PROCESS_POWER_THROTTLING_IGNORE_TIMER_RESOLUTION = 0x4;


        public struct PROCESS_POWER_THROTTLING_STATE
        {
            public UInt32 Version;

            public UInt32 ControlMask;

            public UInt32 StateMask;

            public override string ToString()
            {
                return "PROCESS_POWER_THROTTLING_STATE:\n" + String.Format("\tVersion: {0}\n", Version) + String.Format("\tControlMask:{0}\n", ControlMask) + String.Format("\tStateMask:{0}\n", StateMask);
            }
        }

        public struct MEMORY_PRIORITY_INFORMATION
        {
            public UInt32 MemoryPriority;

            public override string ToString()
            {
                return "MEMORY_PRIORITY_INFORMATION:\n" + String.Format("\tMemoryPriority: {0}\n", MemoryPriority);
            }
        }

        /// <summary>
        /// processInfo must be a boxed instance of the struct that matches piClass, because its
        /// bytes are copied into a buffer sized for that struct, and the native result is returned
        /// unchanged.
        /// </summary>
        public static bool SetProcessInfo(IntPtr handle, PROCESS_INFORMATION_CLASS piClass, object processInfo)
        {
            Type infoType = null;
            switch (piClass)
            {
                case PROCESS_INFORMATION_CLASS.ProcessMemoryPriority:
                    infoType = typeof(MEMORY_PRIORITY_INFORMATION);
                    break;
                case PROCESS_INFORMATION_CLASS.ProcessPowerThrottling:
                    infoType = typeof(PROCESS_POWER_THROTTLING_STATE);
                    break;
                default:
                    infoType = null;
                    break;
            }
            if (infoType != null)
            {
                // ProcessMemoryPriority gives 4 bytes (one UInt32) and ProcessPowerThrottling
                // gives 12 (three UInt32 fields).
                int infoSize = Marshal.SizeOf(infoType);
                var itPtr = Marshal.AllocHGlobal(infoSize);
                // false is passed because the buffer is freshly allocated and holds no earlier
                // structure whose contents would need releasing.
                Marshal.StructureToPtr(processInfo, itPtr, false);
                var setResult = SetProcessInformation(handle, piClass, itPtr, infoSize);
                Marshal.FreeHGlobal(itPtr);

                return setResult;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// For an unsupported class, processInfo is null; otherwise it is a boxed struct of the
        /// class's type, which callers cast back.
        /// </summary>
        public static bool GetProcessInfo(IntPtr handle, PROCESS_INFORMATION_CLASS piClass, out object processInfo)
        {
            Type infoType = null;
            switch (piClass)
            {
                case PROCESS_INFORMATION_CLASS.ProcessMemoryPriority:
                    infoType = typeof(MEMORY_PRIORITY_INFORMATION);
                    break;
                case PROCESS_INFORMATION_CLASS.ProcessPowerThrottling:
                    infoType = typeof(PROCESS_POWER_THROTTLING_STATE);
                    break;
                default:
                    infoType = null;
                    break;
            }
            if (infoType != null)
            {
                int infoSize = Marshal.SizeOf(infoType);
                var itPtr = Marshal.AllocHGlobal(infoSize);
                var getResult = GetProcessInformation(handle, piClass, itPtr, infoSize);
                processInfo = Marshal.PtrToStructure(itPtr, infoType);
                Marshal.FreeHGlobal(itPtr);
                // The native call returns a nonzero int on success, so zero maps to false.
                return getResult != 0;
            }
            else
            {
                processInfo = null;
                return false;
            }
        }
    }
}
