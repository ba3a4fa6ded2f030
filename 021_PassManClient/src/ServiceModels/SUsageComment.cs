/*
 * Carries one free-text comment string with no checks on its value.
 */
namespace PassMan.Client.ServiceModels {
    public class SUsageComment {
        public string Comment { get; set; }
    }
}
