/*
 * Tests the power-throttling state that ProcessInformationWrapper.SwitchToHighQoS applies to the
 * test process, and checks that an information class with no structure is refused by both the
 * setter and the getter.
 */
using Intelligent_standby_list_cleaner_ISLC;
using System.Diagnostics;
using Xunit;
using InfoClass = Intelligent_standby_list_cleaner_ISLC.Win32_SetProcessInformation.PROCESS_INFORMATION_CLASS;

namespace ISLC.Tests
{
    public class ProcessInformationTests
    {
        [Fact]
        public void SwitchToHighQoSSetsPowerThrottling()
        {
            Assert.True(ProcessInformationWrapper.SwitchToHighQoS());

            using (var p = Process.GetCurrentProcess())
            {
                // Reading the state back through GetProcessInfo shows the change reached the
                // process, not just that the call reported success.
                Assert.True(Win32_SetProcessInformation.GetProcessInfo(p.Handle, InfoClass.ProcessPowerThrottling, out object info));
                var state = (Win32_SetProcessInformation.PROCESS_POWER_THROTTLING_STATE)info;
                Assert.Equal(1u, state.Version);
                // The control mask sets the bit of value 4, and the state mask of 0 leaves that
                // same bit clear.
                Assert.Equal(4u, state.ControlMask);
                Assert.Equal(0u, state.StateMask);
            }
        }

        [Fact]
        public void ClassWithoutStructureIsRefused()
        {
            using (var p = Process.GetCurrentProcess())
            {
                // For ProcessAppMemoryInfo both calls return false, and the out value is left
                // null.
                Assert.False(Win32_SetProcessInformation.SetProcessInfo(p.Handle, InfoClass.ProcessAppMemoryInfo, null));
                Assert.False(Win32_SetProcessInformation.GetProcessInfo(p.Handle, InfoClass.ProcessAppMemoryInfo, out object info));
                Assert.Null(info);
            }
        }
    }
}
