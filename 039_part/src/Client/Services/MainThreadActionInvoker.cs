internal class MainThreadActionInvoker : IMainThreadActionInvoker
{
}
