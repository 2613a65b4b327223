/*
 * Keeps a process-wide RunOnce flag in a static property.
 */
namespace Intelligent_standby_list_cleaner_ISLC.Models
{
    public static class AppState
    {
        public static bool RunOnce { get; set; }
    }
}
