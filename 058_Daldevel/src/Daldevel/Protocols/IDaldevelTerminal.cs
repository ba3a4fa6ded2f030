namespace Daldevel.Protocols
{
    /// <summary>
    /// An embedded terminal of the client, as its script service reaches it.
    /// </summary>
    public interface IDaldevelTerminal
    {
        void Send(string text);
    }
}
