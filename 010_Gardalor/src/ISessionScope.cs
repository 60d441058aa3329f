/*
 * Disposable scope that hands out a packet builder, which is itself disposable.
 */
using System;

internal interface ISessionScope : IDisposable
{
    IPacketBuilder GetPacketBuilder();
}
