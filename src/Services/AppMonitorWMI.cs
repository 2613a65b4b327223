/*
 * Provides an IAppMonitor that is built from an AppEnumeratorApi passed to its constructor.
 */
using Intelligent_standby_list_cleaner_ISLC.Contracts;

namespace ISLC.Core.Services
{
    public class AppMonitorWMI : IAppMonitor
    {
        public AppMonitorWMI(AppEnumeratorApi enumerator)
        {
        }
    }
}
