/*
 * Creates frames by storage id and builds encoders for a frame and its client sessions.
 */
using System;
using System.Collections.ObjectModel;
using Gardalor;

internal interface IPacketBuilder : IDisposable
{
    IFrame CreatePacket(string storageId, IBytesMemoryManager memManager);
    
    IFrameEncoder BuildFrame(IFrame source, ReadOnlyCollection<ClientSession> requests, IBytesMemoryManager memManager);
}
