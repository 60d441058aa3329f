/// <summary>
/// Delegate that tests an Mp3Decoder and returns true when it matches.
/// </summary>
public delegate bool DecoderPredicate(Mp3Decoder decoder);
