namespace Core.Graphics
{
    /// <summary>
    /// An image of the client's resources, known by its name.
    /// </summary>
    public interface IImage
    {
        string Name { get; }
    }

    public class NamedImage : IImage
    {
        public NamedImage(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
