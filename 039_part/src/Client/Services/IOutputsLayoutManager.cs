/// <summary>Keeps what the client shows on each monitor.</summary>
internal interface IOutputsLayoutManager
{
}
