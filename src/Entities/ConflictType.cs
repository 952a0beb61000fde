/*
 * Lists five kinds of conflict, each named as a pair of change states.
 */
namespace SyncDesk.Entities
{
    public enum ConflictType
    {
        New_New,
        Modified_Modified,
        Modified_Deleted,
        Deleted_Modified,
        Rename_Rename
    }
}
