namespace Gardalor.ClientServer
{
    /// <summary>
    /// A raw HTTP processor whose work is Execute.
    /// </summary>
    public abstract class RawRequestProcessor : HttpHandlerBase
    {
        public abstract void Execute();

        public override void ProcessRequest()
        {
            Execute();
        }
    }
}
