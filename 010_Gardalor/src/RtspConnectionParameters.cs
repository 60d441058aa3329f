/*
 * Builds the settings of one RTSP client connection from its raw query string. Parse splits the
 * query, starts from the constructor's defaults, applies the common parameters and then the
 * archive ones, and finally falls back to the authorization info for credentials. Keys that are
 * absent keep their defaults, while present but invalid values throw RtspParsingParamsException.
 * Any exception raised inside that sequence reaches the caller wrapped in a new
 * RtspParsingParamsException, with the actual cause as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Runtime.Serialization;
using Gardalor;
using Gardalor.ClientServer.Rtsp.Exceptions;

/// <summary>
/// Represent parse parameters chunk-request from client for RTSP.
/// </summary>
internal class RtspConnectionParameters
{
    private const string ParseParamErrorFormat = "Failed to parse parameter: {0}";

    /// <summary>
    /// Camera streaming login
    /// </summary>
    public string Login { get; set; }

    /// <summary>
    /// Camera streaming password
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// Camera id
    /// </summary>
    public Guid ChannelId { get; private set; }

    /// <summary>
    /// Camera number
    /// </summary>
    public int? ChannelNum { get; private set; }

    /// <summary>
    /// Is camera sound on
    /// </summary>
    public bool IsSoundOn { get; private set; }

    /// <summary>
    /// Current stream type
    /// </summary>
    public StreamTypes StreamType { get; private set; }

    /// <summary>
    /// Does data stream represent archive
    /// </summary>
    public bool IsArchiveMode { get; private set; }

    /// <summary>
    /// Archive position to start playing from
    /// </summary>
    public DateTime? StartTime { get; set; }

    /// <summary>
    /// Play archive speed if <see cref="IsArchiveMode"/> is true.
    /// It not used in other cases.
    /// </summary>
    public double Speed { get; private set; }

    /// <summary>
    /// Direction of archive playing
    /// </summary>
    public bool IsForward { get; private set; }

    /// <summary>
    /// These are the values a query with no parameters produces: main stream at speed 1.0 going
    /// forward and an empty password, with archive mode and sound off, an empty channel id, and no
    /// channel number or start time.
    /// </summary>
    private RtspConnectionParameters()
    {
        Password = string.Empty;
        StreamType = StreamTypes.MainStream;
        Speed = 1.0d;
        IsForward = true;
    }

    /// <exception cref="RtspConnectionParameters.RtspParsingParamsException">
    /// Exception that occured when params can't be parsed.
    /// </exception>
    public static RtspConnectionParameters Parse(string rawQuery, AuthInfo authInfo)
    {
        // Called outside the try block, so an exception raised while splitting the query is not
        // wrapped.
        var parameters = RtspQueryParser.ParseRequest(rawQuery);

        var result = new RtspConnectionParameters();
        try
        {
            ParseCommonParameters(parameters, result);
            // Runs only if the common parameters succeed, because the first invalid value stops
            // all further parsing.
            ParseArchiveParameters(parameters, result);
            // Credentials from the query take precedence. The authorization info is used only when
            // the query had no login, and its password is stored as the output of
            // MD5Helper.MD5Hash rather than as given.
            if (string.IsNullOrEmpty(result.Login) && authInfo != null)
            {
                result.Login = authInfo.UserName;
                result.Password = MD5Helper.MD5Hash(authInfo.Password);
            }
        }
        catch (Exception exc)
        {
            // This also wraps the helpers' own RtspParsingParamsException, so the specific message
            // is found in InnerException.
            throw new RtspParsingParamsException("Unknown error in parsing parameters.", exc);
        }
        return result;
    }

    private static void ParseCommonParameters(Dictionary<string, string> parameters, RtspConnectionParameters result)
    {
        string value;
        if (parameters.TryGetValue("login", out value))
        {
            result.Login = value;
        }

        if (parameters.TryGetValue("password", out value))
        {
            result.Password = value;
        }

        if (parameters.TryGetValue("channelid", out value))
        {
            Guid channelId;
            // Guid.Empty is rejected exactly as an unparsable value is.
            if (!Guid.TryParse(value, out channelId) || channelId == Guid.Empty)
            {
                throw new RtspParsingParamsException(string.Format(ParseParamErrorFormat,
                    "channelid"));
            }
            result.ChannelId = channelId;
        }

        if (parameters.TryGetValue("channelnum", out value))
        {
            int channelNum;
            // Zero is accepted; only negative numbers or non-integers fail.
            if (!int.TryParse(value, out channelNum) || channelNum < 0)
            {
                throw new RtspParsingParamsException(string.Format(ParseParamErrorFormat,
                    "channelnum"));
            }
            result.ChannelNum = channelNum;
        }

        if (parameters.TryGetValue("sound", out value))
        {
            // Only on, in any case, turns sound on; any other value, such as yes, turns it off
            // instead of failing.
            result.IsSoundOn = string.Compare(value, "on", StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        if (parameters.TryGetValue("streamtype", out value))
        {
            // Names are compared case-insensitively; an unknown name is ignored and the stream
            // type stays MainStream.
            if (string.Compare(value, "main", StringComparison.InvariantCultureIgnoreCase) == 0)
                result.StreamType = StreamTypes.MainStream;

            if (string.Compare(value, "alternative", StringComparison.InvariantCultureIgnoreCase) == 0)
                result.StreamType = StreamTypes.AlternativeStream;

            if (string.Compare(value, "secondalternative", StringComparison.InvariantCultureIgnoreCase) == 0)
                result.StreamType = StreamTypes.SecondAlternativeStream;

            if (string.Compare(value, "thirdalternative", StringComparison.InvariantCultureIgnoreCase) == 0)
                result.StreamType = StreamTypes.ThirdAlternativeStream;
        }
    }

    private static void ParseArchiveParameters(IDictionary<string, string> parameters, RtspConnectionParameters result)
    {
        string value;
        if (parameters.TryGetValue("mode", out value))
        {
            // Only archive enables archive mode; any other value means live mode and raises no
            // error.
            result.IsArchiveMode = string.Compare(value, "archive", StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        if (parameters.TryGetValue("speed", out value))
        {
            try
            {
                // Parsed with US English number format, so the decimal separator is a dot: 0.5
                // means half speed.
                result.Speed = double.Parse(value, CultureInfo.GetCultureInfo("en-US"));
            }
            catch
            {
                throw new RtspParsingParamsException(string.Format(ParseParamErrorFormat,
                    "speed"));
            }

            // Out-of-range speeds are clamped to 0.1–32 instead of rejected: 64 becomes 32 and
            // 0.01 becomes 0.1.
            if (result.Speed > 32d)
                result.Speed = 32d;
            else if (result.Speed < 0.1d)
                result.Speed = 0.1d;
        }

        if (parameters.TryGetValue("starttime", out value))
        {
            DateTime startTime = DateTime.MinValue;


            // First tries day.month.year with hours, minutes, seconds and milliseconds, then the
            // same without milliseconds; H allows a one-digit hour. The text is read as UTC and
            // the result has DateTimeKind.Utc.
            if (!DateTime.TryParseExact(value, "dd.MM.yyyy H:mm:ss.fff", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out startTime) && !DateTime.TryParseExact(value, "dd.MM.yyyy H:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out startTime))
            {
                throw new RtspParsingParamsException(string.Format(ParseParamErrorFormat,
                    "starttime"));
            }
            result.StartTime = startTime;
        }

        if (parameters.TryGetValue("isforward", out value))
        {
            bool isForward;
            // Accepts true or false in any case; anything else fails.
            if (!bool.TryParse(value, out isForward))
            {
                throw new RtspParsingParamsException(string.Format(ParseParamErrorFormat,
                    "isforward"));
            }
            result.IsForward = isForward;
        }
    }

    /// <summary>
    /// Serializable, with the protected serialization constructor that exception serialization
    /// needs.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class RtspParsingParamsException : Exception
    {
        public RtspParsingParamsException()
            : base()
        {
        }

        public RtspParsingParamsException(string message)
            : base(message)
        {
        }

        public RtspParsingParamsException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected RtspParsingParamsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
