namespace Gardalor
{
    /// <summary>
    /// The streams a camera channel gives.
    /// </summary>
    public enum StreamTypes
    {
        MainStream,
        AlternativeStream,

        /// <summary>The main stream under the shorter name the configurator uses.</summary>
        Main = MainStream,

        SecondAlternativeStream = 2,
        ThirdAlternativeStream = 3,

        /// <summary>No stream: what archiving or analysis uses once its stream is switched off.</summary>
        Absent = 4,

        /// <summary>No stream named: the server gives its default one.</summary>
        Default = 5,

        /// <summary>Single pictures rather than a video stream.</summary>
        Snapshot = 6,

        /// <summary>A stream of JPEG pictures (an archive made of them).</summary>
        JPEG = 7,

        /// <summary>The first and second streams and the server's default one, as the cameras tree's menu names them.</summary>
        FirstStream = MainStream,

        /// <summary>The main stream as the stream of the highest quality.</summary>
        High = MainStream,
        SecondStream = AlternativeStream,
        Common = Default,

        // The configurator's screens name the streams in several ways: by position (Stream0..Stream3),
        // as additional streams (Additional, SecondAdd, ThirdAdd), as network streams (Net, NetEx2, NetEx3)
        // or in order (Second, Third, Fourth).
        Stream0 = MainStream,
        Stream1 = AlternativeStream,
        Stream2 = SecondAlternativeStream,
        Stream3 = ThirdAlternativeStream,
        Additional = AlternativeStream,
        Alternative = AlternativeStream,
        SecondAdd = SecondAlternativeStream,
        SecondAlternative = SecondAlternativeStream,
        ThirdAdd = ThirdAlternativeStream,
        ThirdAlternative = ThirdAlternativeStream,
        Net = AlternativeStream,
        NetEx2 = SecondAlternativeStream,
        NetEx3 = ThirdAlternativeStream,
        Second = AlternativeStream,
        Third = SecondAlternativeStream,
        Fourth = ThirdAlternativeStream,
        AdditionalStream1 = AlternativeStream,
        AdditionalStream2 = SecondAlternativeStream,

        // The names of the streams in ONVIF tokens (ChannelStreamToken) and in the config storage's REST
        // mapping (SecChannelSettingsMapper), which spells the last two secondAlt and thirdAlt.
        main = MainStream,
        alt = AlternativeStream,
        secondalt = SecondAlternativeStream,
        thirdalt = ThirdAlternativeStream,
        secondAlt = SecondAlternativeStream,
        thirdAlt = ThirdAlternativeStream,
    }
}
