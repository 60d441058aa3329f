/// <summary>Runs actions on the client's main (UI) thread.</summary>
internal interface IMainThreadActionInvoker
{
}
