internal class ClientUnity : IClientUnity
{
}
