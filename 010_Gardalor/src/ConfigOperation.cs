using System.Threading;

//Базовый класс для команд, формирующих набор требуемых операций 
//над конфигурацией сервера видеоаналитики.
internal abstract class ConfigOperation
{
    /// <summary>
    /// True only when MarkDone was called with success; a failed run still signals DoneEvent but
    /// leaves this false.
    /// </summary>
    public bool IsDone
    {
        get; private set;
    }
    
    //Выполняет операции, определенные командой, над конфигурацией сервера видеоаналитики.
    public abstract void ApplyOperationOnConfig(Gardalor.Config.CommonConfig config);


    public void MarkDone(bool success)
    {
        IsDone = success;
        // The event is manual-reset and never reset here, so once set, every waiter, including
        // later ones, is released.
        _executionFiniaheResetEvent.Set();
    }


    public ManualResetEvent DoneEvent
    {
        get { return _executionFiniaheResetEvent; }
    }


    private readonly ManualResetEvent _executionFiniaheResetEvent = new ManualResetEvent(false);
}
