namespace MessengerBotIntegration.SmartAssistant.Types
{
    /// <summary>How adding a person to the face database ended.</summary>
    public enum AddPersonCommandResult
    {
        Ok,
        FaceNoFound,
        FaceUpsideDown,
        FaceBlurred,
        LowQuality,
        SmallSize,
        MaxPersonInDbReached,
        UnknowError
    }
}
