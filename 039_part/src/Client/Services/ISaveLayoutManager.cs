/// <summary>Keeps the client's window layouts.</summary>
internal interface ISaveLayoutManager
{
}
