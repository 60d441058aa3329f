/*
 * Holds a titled series of time-stamped integer counts; the constructor starts it empty, and the
 * Events setter can replace the whole list.
 */
using System;
using System.Collections.Generic;


internal class QueueCountHistory
{
    private List<KeyValuePair<DateTime, int>> _points;

    public List<KeyValuePair<DateTime, int>> Events
    {
        get
        {
            return this._points;
        }
        set
        {
            this._points = value;
        }
    }

    public string Title;

    public QueueCountHistory()
    {
        Events = new List<KeyValuePair<DateTime, int>>();
    }
}
