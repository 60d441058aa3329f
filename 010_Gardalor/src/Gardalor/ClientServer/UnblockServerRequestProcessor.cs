/*
 * Clears the server's blocked state and then terminates the application. The attribute lets it run
 * without authentication and while the server is in an incorrect state, which is when it is
 * needed.
 */
using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Обработчик запросов UnblockServerRequest.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = false, NeedConfig = false, NeedLicense=true, NeedSameVersion = false, CanExecuteWhenIncorrectState = true)]
    public class UnblockServerRequestProcessor : RequestProcessor<UnblockServerRequest>
    {
        /// <summary>
        /// Ends the process once the block has been cleared.
        /// </summary>
        private readonly ApplicationTerminator _appTerminator;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public UnblockServerRequestProcessor(ApplicationTerminator appTerminator)
        {
            _appTerminator = appTerminator;
        }

        ///<inheritdoc cref="object.ToString()"/>
        public override String ToString()
        {
            return "UnblockServerRequestProcessor";
        }

        /// <summary>
        /// Вызывается при выполнении запроса.
        /// </summary>
        protected override void ProcessRequestInternal(UnblockServerRequest request)
        {
            LoggerHolder.ApplyConfigsLog.LogInfo("Unlock server: running.");

            GlobalSettings.UnblockServer();

            // Поскольку в соответствии с HAES-912 ресиверы не регистрируются при состоянии Blocked, 
            // ресиверам необходимо переподключиться к серверу с помощью последовательности действий, заложенных в них по умолчанию
            // (повторить соединение 5 раз с временным интервалом между попытками в 60 сек, а затем разорвать соединение, см. ClientServer:Connect()),
            // что неудобно, поэтому требуется перезапустить AS после снятия со сервера Блокировки

            LoggerHolder.ApplyConfigsLog.LogInfo("Unlock Server: Restart the program.");
            // Unblocking happens before this call, and nothing after it runs in this method.
            _appTerminator.TerminateApplication(12, "unblock server");
        }
    }
}
