/*
 * Initialize takes this namespace's IServiceProvider, not System's, despite the using directive.
 */
using System;

namespace ValteMex.VIM.Common
{
    public interface IServiceInitialization
    {
        void Initialize(IServiceProvider serviceProvider);
    }
}
