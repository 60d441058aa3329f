/*
 * Converts server commands and their results between objects and byte arrays. Serializing picks a
 * per-kind method from the object's runtime type. Deserializing pins the array, reads a
 * size-prefixed header, then reads the body that matches the header's type, continuing from the
 * same pointer and remaining count the header read left behind. Data errors from those reads come
 * back as CommandSerializerException, with the original error kept as the inner exception. Each
 * deserializer field keeps a reusable buffer, so every deserializing call on one instance shares
 * that state.
 */
using Gardalor;
using Gardalor.DecodingProviding;
using Gardalor.Decoders.DecodingServer.Common.Serializing.Commands;
using Gardalor.DecodingSystem;
using System;
using System.IO;
using Gardalor.Decoders.DecodingServer.Common.Serializing;

internal partial class CommandSerializer
{
    /// <summary>
    /// Type tests run in order insert, remove, keep-alive, and the first match wins; any other
    /// command type, including a subclass unknown to these tests, ends in
    /// CommandSerializerException.
    /// </summary>
    public byte[] SerializeCommand(Command command)
    {
        if (command == null)
        {
            throw new ArgumentNullException("command");
        }
        InsertCommand insertCommand = command as InsertCommand;
        if (insertCommand != null)
        {
            return this.SerializeInsertCommand(insertCommand);
        }
        RemoveCommand removeCommand = command as RemoveCommand;
        if (removeCommand != null)
        {
            return this.SerializeRemoveCommand(removeCommand);
        }
        KeepAliveCommand keepAliveCommand = command as KeepAliveCommand;
        if (keepAliveCommand != null)
        {
            return this.SerializeKeepAliveCommand(keepAliveCommand);
        }
        throw new CommandSerializerException("Unknown team type");
    }

    public unsafe Command DeserializeCommand(byte[] bytes)
    {
        if (bytes == null)
        {
            throw new ArgumentNullException("bytes");
        }
        // Counts the bytes still unread; each Deserialize call lowers it by the size it consumed,
        // so a body read cannot run past the array's end.
        int remainingSize = bytes.Length;
        try
        {
            // Pinning stops the garbage collector from moving the array while raw pointer reads
            // are in progress; intPtr is only valid inside this block.
            fixed (byte* fixIPtr = bytes)
            {
                IntPtr intPtr = (IntPtr)fixIPtr;
                // The header deserializer moves intPtr and remainingSize past the header, so the body
                // deserializer reads starting from that point.
                CommandHeader header = this._commandHeaderDeserializer.Deserialize(ref intPtr, ref remainingSize);
                // A keep-alive command has no body, so it is built from the header fields alone
                // and any bytes after the header are ignored.
                if (header.Type == CommandType.KeepAlive)
                {
                    return new KeepAliveCommand(header.CommandId, header.ClientId);
                }
                if (header.Type == CommandType.Remove)
                {
                    RemoveCommandData removeData = this._removeCommandDeserializer.Deserialize(ref intPtr, ref remainingSize);
                    return new RemoveCommand(header.CommandId, header.ClientId, removeData.ChannelId, removeData.StreamId, removeData.Flags);
                }
                if (header.Type == CommandType.Insert)
                {
                    InsertCommandData insertData = this._insertCommandDeserializer.Deserialize(ref intPtr, ref remainingSize);
                    return new InsertCommand(header.CommandId, header.ClientId, CreateChannelParameters(insertData));
                }
                // Reached when the header's type is not one of the three known kinds; the header
                // itself was read without error.
                throw new CommandSerializerException("Unknown team type");
            }
        }
        catch (InvalidDataException ex)
        {
            // Catches the errors raised by the structure deserializers, such as fewer than 4 bytes
            // left or a size prefix that is zero, negative or larger than the remaining data;
            // other exception types pass through unchanged.
            throw new CommandSerializerException("Error Reseserialization Header", ex);
        }
    }

    public byte[] SerializeCommandResult(CommandResult commandResult)
    {
        if (commandResult == null)
        {
            throw new ArgumentNullException("commandResult");
        }
        KeepAliveCommandResult keepAliveResult = commandResult as KeepAliveCommandResult;
        if (keepAliveResult != null)
        {
            return this.SerializeKeepAliveResult(keepAliveResult);
        }
        RemoveCommandResult removeResult = commandResult as RemoveCommandResult;
        if (removeResult != null)
        {
            return this.SerializeRemoveResult(removeResult);
        }
        InsertCommandResult insertResult = commandResult as InsertCommandResult;
        if (insertResult != null)
        {
            return this.SerializeInsertResult(insertResult);
        }
        throw new CommandSerializerException("Unknown Team Performance Type");
    }

    /// <summary>
    /// Mirrors DeserializeCommand for results: a header first, then a body chosen by the header's
    /// type, with keep-alive again having no body.
    /// </summary>
    public unsafe CommandResult DeserializeCommandResult(byte[] bytes)
    {
        if (bytes == null)
        {
            throw new ArgumentNullException("bytes");
        }
        try
        {
            fixed (byte* fixIPtr = bytes)
            {
                IntPtr intPtr = (IntPtr)fixIPtr;
                int remainingSize = bytes.Length;
                CommandResultHeader header = this._resultHeaderDeserializer.Deserialize(ref intPtr, ref remainingSize);
                if (header.Type == CommandType.KeepAlive)
                {
                    return new KeepAliveCommandResult(header.CommandId);
                }
                if (header.Type == CommandType.Insert)
                {
                    InsertCommandResultData insertData = this._insertResultDeserializer.Deserialize(ref intPtr, ref remainingSize);
                    return new InsertCommandResult(header.CommandId, insertData.ResultCode, insertData.ChannelHandle, insertData.BufferSize);
                }
                if (header.Type == CommandType.Remove)
                {
                    RemoveCommandResultData removeData = this._removeResultDeserializer.Deserialize(ref intPtr, ref remainingSize);
                    return new RemoveCommandResult(header.CommandId, removeData.DecoderId);
                }
            }
            // Sits outside the fixed block but inside the try, so an unknown result type gives
            // this message directly rather than the wrapped one.
            throw new CommandSerializerException("Unknown Team Performance Type");
        }
        catch (InvalidDataException ex)
        {
            throw new CommandSerializerException("Error Reseserialization Header", ex);
        }
    }

    /// <summary>
    /// Rebuilds the nested decoding settings from the flat wire structure; the required-type value
    /// is always Performance, whatever the message holds.
    /// </summary>
    private static DecodingChannelParameters CreateChannelParameters(InsertCommandData data)
    {
        AdditionalDecodingInfo additionalDecodingInfo = new AdditionalDecodingInfo(data.AdditionalInfoParameter1, data.AdditionalInfoParameter2, data.AdditionalInfoParameter3);
        // The nested "DecodingParameters = { ... }" form sets properties on the object the
        // constructor already created instead of assigning a new one. RotationMode feeds both the
        // post-decoding convertor and the channel parameters.
        DecoderSettings decoderSettings = new DecoderSettings(data.DecoderId, VideoRequiredTypes.Performance, data.Quality)
        {
            DecodingParameters =
            {
                DecodingFps = data.DecodingFps,
                DecodingFpsLimitOnlyForMjpeg = data.DecodingFpsLimitOnlyForMjpeg,
                ForceUseAltVideoDecoder = data.ForceUseAltVideoDecoder,
                AdditionalDecodingInfo = additionalDecodingInfo,
                PostDecodingParameters = new VideoConvertorParameters(data.ScaledWidth, data.ScaledHeight, data.PixelFormat, data.ScalingMode, data.RotationMode, 10)
            }
        };
        return new DecodingChannelParameters(data.ChannelId, data.StreamId, data.RotationMode, decoderSettings);
    }

    /// <summary>
    /// Each structure type has its own deserializer, so each lazily sized buffer matches exactly
    /// one structure layout.
    /// </summary>
    private readonly BackwardCompatibilityStructureDeserializer<InsertCommandData> _insertCommandDeserializer = new BackwardCompatibilityStructureDeserializer<InsertCommandData>();

    private readonly BackwardCompatibilityStructureDeserializer<InsertCommandResultData> _insertResultDeserializer = new BackwardCompatibilityStructureDeserializer<InsertCommandResultData>();

    private readonly BackwardCompatibilityStructureDeserializer<CommandHeader> _commandHeaderDeserializer = new BackwardCompatibilityStructureDeserializer<CommandHeader>();

    private readonly BackwardCompatibilityStructureDeserializer<CommandResultHeader> _resultHeaderDeserializer = new BackwardCompatibilityStructureDeserializer<CommandResultHeader>();

    private readonly BackwardCompatibilityStructureDeserializer<RemoveCommandData> _removeCommandDeserializer = new BackwardCompatibilityStructureDeserializer<RemoveCommandData>();

    private readonly BackwardCompatibilityStructureDeserializer<RemoveCommandResultData> _removeResultDeserializer = new BackwardCompatibilityStructureDeserializer<RemoveCommandResultData>();
}
