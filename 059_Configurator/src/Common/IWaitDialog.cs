/*
 * Progress dialog contract. It can show, hide, reshow or close. In long-operation mode the number
 * of steps is set up front and each step starts with its own text.
 */
namespace Configurator.Common
{
    interface IWaitDialog
    {
        void Show(bool showLoadingIndicator = true);

        void ShowAndRun(int countOfLongOperations, string firstOperationName, bool showLoadingIndicator = true, string defaultOperationDescription = "");

        void Close();

        void PrepareForLongOperations(int iterationCount, string mainOperationText = "");

        void StartLongOperation(string text);

        void Hide();

        void ReShow();
    }
}
