/*
 * An exception for a duplicate name, whose message names the kind of item given when it is built.
 */
namespace SyncDesk
{
    public class UniqueNameExistsException : System.Exception
    {
        private string item = "";

        public UniqueNameExistsException(string item)
            :base()
        {
            this.item = item;
        }

        public override string Message
        {
            get
            {
                // A null or empty item falls back to the generic text; "computer" gives "A
                // computer with the same name already exists".
                if (!string.IsNullOrEmpty(item))
                    return "A " + item + " with the same name already exists";
                return "Such a name already exists.";
            }
        }
    }
}
