/*
 * Declares an empty class, which AppMonitorWMI takes in its constructor.
 */
namespace ISLC.Core.Services
{
    public class AppEnumeratorApi
    {
    }
}
