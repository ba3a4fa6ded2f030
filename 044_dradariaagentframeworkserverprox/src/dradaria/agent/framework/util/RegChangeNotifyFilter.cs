/*
 * Bit flags for kinds of registry change; the values combine with bitwise OR.
 */
using System;

namespace dradaria.agent.framework.util
{
    [FlagsAttribute]
    public enum RegChangeNotifyFilter
    {
        Key = 1,
        Attribute = 2,
        Value = 4,
        Security = 8
    }
}
