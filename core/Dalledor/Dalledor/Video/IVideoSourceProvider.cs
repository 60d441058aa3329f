namespace Dalledor.Video
{
    /// <summary>Makes video sources of one kind (a file, a camera's stream).</summary>
    public interface IVideoSourceProvider
    {
        string Name { get; }

        string Description { get; }

        IVideoSource CreateVideoSource(string address);
    }
}
