/*
 * Wraps the search text in an object with one settable property.
 */
namespace PassMan.Client.ServiceModels {
    public class SearchArguments {
        public string Search { get; set; }
    }
}
