/*
 * An exception whose message is always the same fixed text about a task already synchronizing.
 */
using System;

namespace SyncDesk
{
    public class SyncInProgressException : System.Exception
    {
        public override string Message
        {
            get
            {
                return "Task already synchronizing.";
            }
        }

    }
}
