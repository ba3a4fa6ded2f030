using System.Collections.Generic;

namespace ValteMex.Common.Security
{
    /// <summary>The credentials a job may try, by type.</summary>
    public interface ICredentialManager
    {
        List<T> GetCredentialsOfType<T>();
    }
}

namespace ValteMex.Common.Collections
{
    /// <summary>A pair of values.</summary>
    public class SWTuple<T1, T2>
    {
        public SWTuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
    }

    public static class SWTuple
    {
        public static SWTuple<T1, T2> Create<T1, T2>(T1 item1, T2 item2)
        {
            return new SWTuple<T1, T2>(item1, item2);
        }
    }
}
