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
    }
}
