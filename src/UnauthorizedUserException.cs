/*
 * Signals that a user may not perform an action; Message always returns one fixed sentence.
 */
using System;

namespace SyncDesk
{
    public class UnauthorizedUserException : Exception
    {
        public override string Message
        {
            get
            {
                return "This user is unauthorized to perform such an action.";
            }
        }

        public UnauthorizedUserException()
        {

        }
    }
}
