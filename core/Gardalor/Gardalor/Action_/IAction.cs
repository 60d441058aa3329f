namespace Gardalor.Action_
{
    /// <summary>
    /// An action a scenario runs on an event or a scheduled task runs on time. Its identity is its
    /// class's Guid attribute; its settings are its own serialized properties.
    /// </summary>
    public interface IAction
    {
        /// <summary>A short text of the action's settings, shown beside its name.</summary>
        string Description { get; }

        /// <summary>The action's settings are complete enough to run it.</summary>
        bool IsConfigurated { get; }

        /// <summary>The action does the same whatever channel it runs for.</summary>
        bool IsChannelIndependent { get; }

        /// <summary>Binds the action to the host (the channel) it runs for.</summary>
        void Initialize(IActionHost actionHost);
    }
}
