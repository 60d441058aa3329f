/// <summary>Makes the client's video viewers.</summary>
internal interface IVideoGuiFabric
{
}
