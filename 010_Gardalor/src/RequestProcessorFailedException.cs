using Gardalor.ClientServer;

/// <summary>
/// Thrown with a message only. The base type comes from the client-server library.
/// </summary>
sealed class RequestProcessorFailedException : RequestProcessorException {
    /// <summary>
    /// Инициализирует новый экземпляр <see cref="RequestProcessorFailedException"/>.
    /// </summary>
    /// <param name="message">
    /// Сообщение.
    /// </param>
    public RequestProcessorFailedException(string message) : base(message) { }
}
