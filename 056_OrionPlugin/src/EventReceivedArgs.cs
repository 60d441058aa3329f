using OrionWsdlService;
using System;

/// <summary>
/// One event of the Orion Pro log as the poller hands it on: the event with its type's name and
/// alarm flag and its section's name, and for a pass the person, card, direction and refusal flags.
/// </summary>
internal class EventReceivedArgs
{
    public EventReceivedArgs(TEvent orionEvent, string eventTypeName, bool isAlarm, string sectionName, int deviceItemId)
    {
        OrionEvent = orionEvent;
        Explanation = eventTypeName;
        IsAlarm = isAlarm;
        SectionName = sectionName;
        DeviceItemId = deviceItemId;
        TPersonData person = orionEvent.Person ?? new TPersonData();
        PersonId = person.Id;
        PersonLastName = person.LastName;
        PersonFirstName = person.FirstName;
        PersonMiddleName = person.MiddleName;
        TabNum = person.TabNum;
        BirthDate = person.BirthDate;
    }

    public TEvent OrionEvent { get; }

    public int EventCode => OrionEvent.EventTypeId;

    public string AdditionalInfo => OrionEvent.Description;

    public string AccessPointName => OrionEvent.ItemName;

    public string CardNo => OrionEvent.CardNo;

    public string Explanation { get; }

    public bool IsAlarm { get; }

    public string SectionName { get; }

    public int DeviceItemId { get; }

    public int PersonId { get; }

    public string PersonLastName { get; }

    public string PersonFirstName { get; }

    public string PersonMiddleName { get; }

    public string TabNum { get; }

    public DateTime BirthDate { get; }

    public int PassMode => OrionEvent.PassMode;

    public bool IsBlocked => OrionEvent.IsBlocked;

    public bool IsNoRights => OrionEvent.IsNoRights;

    public bool IsBrokenAntipassback => OrionEvent.IsBrokenAntipassback;

    public bool IsBrokenTimeWindow => OrionEvent.IsBrokenTimeWindow;

    public bool IsExpired => OrionEvent.IsExpired;

    public bool IsAdditionalCodeInputError => OrionEvent.IsAdditionalCodeInputError;

    public bool IsDuressCode => OrionEvent.IsDuressCode;

    public bool IsConfirmationCodeError => OrionEvent.IsConfirmationCodeError;

    public bool IsConfirmationWaiting => OrionEvent.IsConfirmationWaiting;
}
