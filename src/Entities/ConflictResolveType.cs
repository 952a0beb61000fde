/*
 * Lists the choices for resolving a conflict: None, UseComputerInstance or UseEDInstance.
 */
namespace SyncDesk.Entities
{
    public enum ConflictResolveType
    {
        None,
        UseComputerInstance,
        UseEDInstance
    }
}
