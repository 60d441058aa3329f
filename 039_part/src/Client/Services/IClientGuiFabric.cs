/// <summary>Makes the client's windows.</summary>
internal interface IClientGuiFabric
{
}
