/*
 * This namespace's own service lookup, separate from System.IServiceProvider, returning a T.
 */
using System;

namespace ValteMex.VIM.Common
{
    public interface IServiceProvider
    {
        T GetService<T>();
    }
}
