/*
 * Contract for any object that carries a readable and writable string ManagedObjectID.
 */
namespace ValteMex.VIM.Common.Models
{
    public interface IManagedObject
    {
        string ManagedObjectID { get; set; }
    }
}
