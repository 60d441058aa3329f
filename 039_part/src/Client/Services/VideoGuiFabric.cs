internal class VideoGuiFabric : IVideoGuiFabric
{
}
