namespace CloudStorage2
{
    // The names under which the drive clients read an error or listing response (set the input,
    // parse, move to a path, read the text there; XmlQueryRunner calls the same members by their
    // long names) and write a property name.
    internal sealed partial class JsonStreamConverter
    {
        public void S(string json) { SetInputPath(json); }
        public void SetInput(string json) { SetInputPath(json); }
        public System.Threading.Tasks.Task Nu() { return ReadInputAsync(); }
        public System.Threading.Tasks.Task ParseAsync() { return ReadInputAsync(); }
        public void J(string path) { SetElementName(path); }
        public void SetXPath(string path) { SetElementName(path); }
        public string Ni() { return GetErrorMessage(); }
        public string GetXText() { return GetErrorMessage(); }
        public System.Threading.Tasks.Task b(string name) { return WritePropertyNameAsync(name); }
    }
}
