/// <summary>Receives the servers' messages to the client's user.</summary>
internal interface IUcmManager
{
}
