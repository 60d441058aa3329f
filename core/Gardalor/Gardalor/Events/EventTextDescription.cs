namespace Gardalor.Events
{
    /// <summary>
    /// The text an event shows of itself in the event viewer and in messages.
    /// </summary>
    public class EventTextDescription
    {
        public EventTextDescription(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
