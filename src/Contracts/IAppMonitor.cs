/*
 * Declares an empty contract, which AppMonitorWMI implements.
 */
namespace Intelligent_standby_list_cleaner_ISLC.Contracts
{
    public interface IAppMonitor
    {
    }
}
