/*
 * A receipt row for a scrollable list, built from a finished receipt event: it captures the camera
 * name, channel id, local event time, receipt text lines and amount. Items sort newest first, with
 * ties broken by SortKey. List equality compares time, SortKey, camera name and amount.
 * Double-clicking raises Finished with no arguments.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK;
using PosTerminalPlugin.EventsReceiving.Events;

class ReceiptListItem : IScrollableListViewItem, IComparable
{
    private readonly DateTime _dateTimeLocal;
    private readonly string _cameraName;
    private readonly double _amount;
    private readonly Guid _channelId;
    private readonly string[] _rows;
    private readonly Guid _eventId;
    private readonly ICommand _doubleClickCommand;

    public event Action Finished;

    public ReceiptListItem(string cameraName, Guid channelId, PosTerminalFinishedReceiptEvent receiptEvent)
    {
        _cameraName = cameraName;
        _channelId = channelId;
        // Stored in local time, so sorting, equality and the list's DateTime all work in local
        // time.
        _dateTimeLocal = receiptEvent.EventTime.ToLocalTime();
        // Splits on line feeds only; a text of "a\nb" yields the rows "a" and "b".
        _rows = receiptEvent.ReceiptText.Split('\n').ToArray();
        _amount = receiptEvent.ReceiptAmount;
        _doubleClickCommand = new RelayCommand(OnDoubleClick);
    }

    public DateTime DateTimeLocal { get { return _dateTimeLocal; } }
    public string CameraName { get { return _cameraName; } }
    public double ReceiptAmount { get { return _amount; } }
    public Guid ReceiptId { get { return _channelId; } }
    public string[] Rows { get { return _rows; } }
    public Guid SortKey { get { return _eventId; } }
    DateTime IScrollableListViewItem.DateTime { get { return DateTimeLocal; } }
    public ICommand DoubleClickCommand { get { return _doubleClickCommand; } }

    int IComparable.CompareTo(object obj)
    {
        var receipt = obj as ReceiptListItem;
        // Returning -1 places any object that is not a ReceiptListItem after this item.
        if (receipt == null)
            return -1;

        // Negated to sort in descending order: an item at 10:05 compared with one at 10:00 gives
        // -1, so the newer item comes first.
        int compareResult = -DateTimeLocal.CompareTo(receipt.DateTimeLocal);
        if (compareResult != 0)
            return compareResult;

        return -SortKey.CompareTo(receipt.SortKey);
    }

    bool IScrollableListViewItem.Equals(IScrollableListViewItem newScrollableListViewItem)
    {
        var receipt = newScrollableListViewItem as ReceiptListItem;
        if (receipt == null)
            return false;

        if (DateTimeLocal != receipt.DateTimeLocal)
            return false;

        if (SortKey != receipt.SortKey)
            return false;

        if (CameraName != receipt.CameraName)
            return false;

        if (ReceiptAmount != receipt.ReceiptAmount)
            return false;


        return true;
    }

    private void OnDoubleClick(object obj)
    {
        Finished?.Invoke();
    }
}
