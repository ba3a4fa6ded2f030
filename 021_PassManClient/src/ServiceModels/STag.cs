/*
 * Holds one tag name as a plain settable string.
 */
namespace PassMan.Client.ServiceModels {
    public class STag {
        public string Name { get; set; }
    }
}
