namespace SelvoTra
{
    /// <summary>Where the video viewers keep the frames they show.</summary>
    internal interface IFrameRepository
    {
    }
}
