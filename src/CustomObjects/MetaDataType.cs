/*
 * Nests a two-value enum, Computer or ExternalDrive, inside a class.
 */
namespace SyncDesk.CustomObjects
{
    class MetadataType
    {
        public enum MetaDataType { Computer, ExternalDrive };        
    }
}
