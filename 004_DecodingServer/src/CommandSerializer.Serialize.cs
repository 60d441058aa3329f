using System;
using System.Runtime.InteropServices;
using Gardalor.DecodingProviding;
using Gardalor.Decoders.DecodingServer.Common.Serializing;
using Gardalor.Decoders.DecodingServer.Common.Serializing.Commands;

/// <summary>The writing side: a header structure, then the body structure of the command's type.</summary>
internal partial class CommandSerializer
{
    private byte[] SerializeKeepAliveCommand(KeepAliveCommand command)
    {
        return Write(CommandHeader(CommandType.KeepAlive, command));
    }

    private byte[] SerializeRemoveCommand(RemoveCommand command)
    {
        var data = new RemoveCommandData { ChannelId = command.ChannelId, StreamId = command.StreamId, Flags = command.Flags };
        return Write(CommandHeader(CommandType.Remove, command), data);
    }

    private byte[] SerializeInsertCommand(InsertCommand command)
    {
        DecodingChannelParameters channel = command.Parameters;
        DecoderSettings settings = channel.DecoderSettings;
        DecodingParameters decoding = settings.DecodingParameters;
        AdditionalDecodingInfo additional = decoding.AdditionalDecodingInfo ?? AdditionalDecodingInfo.Empty;
        VideoConvertorParameters conversion = decoding.PostDecodingParameters;
        var data = new InsertCommandData
        {
            ChannelId = channel.ChannelId,
            StreamId = channel.StreamId,
            DecoderId = settings.DecoderId,
            Quality = settings.Quality,
            DecodingFps = decoding.DecodingFps,
            DecodingFpsLimitOnlyForMjpeg = decoding.DecodingFpsLimitOnlyForMjpeg,
            ForceUseAltVideoDecoder = decoding.ForceUseAltVideoDecoder,
            AdditionalInfoParameter1 = additional.Parameter1,
            AdditionalInfoParameter2 = additional.Parameter2,
            AdditionalInfoParameter3 = additional.Parameter3,
            ScaledWidth = conversion?.ScaledWidth ?? 0,
            ScaledHeight = conversion?.ScaledHeight ?? 0,
            PixelFormat = conversion?.PixelFormat ?? default(Gardalor.McPixelFormats),
            ScalingMode = conversion?.ScalingMode ?? default(Gardalor.IppScaleQuality),
            RotationMode = channel.RotationMode
        };
        return Write(CommandHeader(CommandType.Insert, command), data);
    }

    private byte[] SerializeKeepAliveResult(KeepAliveCommandResult result)
    {
        return Write(ResultHeader(CommandType.KeepAlive, result));
    }

    private byte[] SerializeRemoveResult(RemoveCommandResult result)
    {
        return Write(ResultHeader(CommandType.Remove, result), new RemoveCommandResultData { DecoderId = result.DecoderId });
    }

    private byte[] SerializeInsertResult(InsertCommandResult result)
    {
        var data = new InsertCommandResultData { ResultCode = result.ResultCode, ChannelHandle = result.ChannelHandle, BufferSize = result.BufferSize };
        return Write(ResultHeader(CommandType.Insert, result), data);
    }

    private static CommandHeader CommandHeader(CommandType type, Command command)
    {
        return new CommandHeader { Type = type, CommandId = command.Id, ClientId = command.ClientId };
    }

    private static CommandResultHeader ResultHeader(CommandType type, CommandResult result)
    {
        return new CommandResultHeader { Type = type, CommandId = result.CommandId };
    }

    /// <summary>The header's bytes, then the body's (none when null).</summary>
    private static byte[] Write(ISizedStructure header, ISizedStructure body = null)
    {
        byte[] headerBytes = ToBytes(header);
        byte[] bodyBytes = body != null ? ToBytes(body) : new byte[0];
        var result = new byte[headerBytes.Length + bodyBytes.Length];
        Buffer.BlockCopy(headerBytes, 0, result, 0, headerBytes.Length);
        Buffer.BlockCopy(bodyBytes, 0, result, headerBytes.Length, bodyBytes.Length);
        return result;
    }

    /// <summary>The structure's bytes, its first field set to their count.</summary>
    private static byte[] ToBytes(ISizedStructure structure)
    {
        int size = Marshal.SizeOf(structure);
        structure.StructureSize = size;
        var bytes = new byte[size];
        GCHandle pinned = GCHandle.Alloc(bytes, GCHandleType.Pinned);
        try
        {
            Marshal.StructureToPtr(structure, pinned.AddrOfPinnedObject(), false);
        }
        finally
        {
            pinned.Free();
        }
        return bytes;
    }
}
