/*
 * Declares a callback taking a channel stream type and a subscriber id.
 */
using System;

using Gardalor.IpDevices;

public delegate void ChannelStreamHandler(ChannelStreamTypes channelStreamType, Guid subscriberId);
