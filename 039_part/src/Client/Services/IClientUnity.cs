/// <summary>The client as one whole, for its parts.</summary>
internal interface IClientUnity
{
}
