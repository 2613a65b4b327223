/*
 * Holds the saved settings, a list of exclusions that starts empty.
 */
using System.Collections.Generic;

namespace Intelligent_standby_list_cleaner_ISLC.Models
{
    public class AppSettings
    {
        public List<string> ExclusionList { get; set; } = new List<string>();
    }
}
