namespace FensaVik;

using System;
using System.Runtime.InteropServices;

public enum ECylenoVssFreezeState
{
    NotFrozen = 0,
    Frozen = 1,
    Thawed = 2,
    Failed = 3,
}

public enum ECylenoVssSnapState
{
    None = 0,
    Prepared = 1,
    Created = 2,
    Failed = 3,
}

public enum ECylenoRemoteConsoleChannelState
{
    Disconnected = 0,
    Connecting = 1,
    Connected = 2,
    Failed = 3,
}

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct SCylenoDiskID
{
    public uint Signature;
    public Guid Guid;
}

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct SCylenoAgentVersion
{
    public int Major;
    public int Minor;
    public int Build;
    public int Revision;
}

public interface IBlobCreator
{
}

public interface BlobCreator : IBlobCreator
{
}

public interface CylenoRemoteConsoleEvt : ICylenoRemoteConsoleEvt
{
}
