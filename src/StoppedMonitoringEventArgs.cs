/*
 * Event data carrying one message string, set by the constructor and read-only to callers.
 */
using System;
using System.Windows.Forms;

namespace Intelligent_standby_list_cleaner_ISLC
{
    public class StoppedMonitoringEventArgs : EventArgs
    {
        public StoppedMonitoringEventArgs(string msg)
        {
            Message = msg;
        }

        public string Message { get; private set; }
    }
}
