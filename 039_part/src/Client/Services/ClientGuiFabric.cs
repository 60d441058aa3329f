internal class ClientGuiFabric : IClientGuiFabric
{
}
