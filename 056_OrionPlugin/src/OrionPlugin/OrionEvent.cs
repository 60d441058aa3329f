/*
 * Turns one message received from Orion Pro into an immutable event that the host can display,
 * save and use in scenarios. The constructor copies every value from EventReceivedArgs into
 * readonly fields; each field except deviceItemId and the original event carries a slot index from
 * 0 to 23 and a localized name, which is how the host finds it. A few values are exposed through
 * read-only properties for other code. GetDescription assembles a multi-line localized text:
 * general lines always, and a detailed card-owner block only when a personnel number is present.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;
using Localization;
using OrionPlugin.Service;

namespace OrionPlugin
{
    /// <summary>
    /// Событие Орион Про
    /// </summary>
    [Guid("692FBE93-B94D-45A8-A1B2-74E8065B873D")]
    [EventTreePath("EventTree.Integrations")]
    [EventLocalizedName("Plugins.Integration.Orion.Event.EventName")]
    [GardalorSerializable]
    [Serializable]
    [EventSaveable(EventSaveMode.NotSave, "orionevent", EventGenerationFrequency.Low)]
    class OrionEvent : RawEvent
    {
        /// <summary>
        /// Описание события
        /// </summary>
        [EventEnumDescriptionForIntField(typeof(OrionEventIDs))]
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.EventType")]
        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        private readonly int eventCodeDescription;

        /// <summary>
        /// Дополнительное описание
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.EventDescription")]
        [EventFieldSaveableOrScenariesUsable(1, false, true)]
        private readonly string additionalInfo;

        /// <summary>
        /// Код события
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.AttributeEventCode")]
        [EventFieldSaveableOrScenariesUsable(2, false, true)]
        private readonly int eventCode;

        /// <summary>
        /// Является ли событие тревожным
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.EventIsAlarm")]
        [EventFieldSaveableOrScenariesUsable(3, false, true)]
        private readonly bool isAlarm;

        /// <summary>
        /// Имя точки доступа
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(4, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.EventAccessPointName")]
        private readonly string accessPointName;

        /// <summary>
        /// Номер карты
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.CardNo")]        
        [EventFieldSaveableOrScenariesUsable(5, false, true)]
        private readonly string cardNo;

        /// <summary>
        /// Фамилия владельца карты
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.PersonLastName")]
        [EventFieldSaveableOrScenariesUsable(6, false, true)]
        private readonly string personLastName;

        /// <summary>
        /// Имя владельца карты
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.PersonFirstName")]       
        [EventFieldSaveableOrScenariesUsable(7, false, true)]
        private readonly string personFirstName;

        /// <summary>
        /// Отчество владелаца карты
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.PersonMiddleName")]
        [EventFieldSaveableOrScenariesUsable(8, false, true)]
        private readonly string personMiddleName;

        /// <summary>
        /// Пояснения события
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.EventExplanation")]
        [EventFieldSaveableOrScenariesUsable(9, false, true)]
        private readonly string explanation;

        /// <summary>
        /// Название раздела
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.SectionName")]
        [EventFieldSaveableOrScenariesUsable(10, false, true)]
        private readonly string sectionName;
        
        /// <summary>
        /// Табельный номер
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.TabNum")]
        [EventFieldSaveableOrScenariesUsable(11, false, true)]
        private readonly string tabNum;

        /// <summary>
        /// Идентификатор субъекта доступа, истчоника события, в системе ОРИОН
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.PersonId")]
        [EventFieldSaveableOrScenariesUsable(12, false, true)]
        private readonly int personId;

        /// <summary>
        /// Заблокирован ли пользователь
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsBlockedField")]
        [EventFieldSaveableOrScenariesUsable(13, false, true)]
        private readonly bool isBlocked;

        /// <summary>
        /// Поступила из-за отсутствия прав доступа
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsNoRights")]
        [EventFieldSaveableOrScenariesUsable(14, false, true)]
        private readonly bool isNoRights;

        /// <summary>
        /// Нарушен антипассбэк
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(15, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsBrokenAntipassback")]
        private readonly bool isBrokenAntipassback;

        /// <summary>
        /// Нарушен временной диапазон доступа
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsBrokenTimeWindow")]
        [EventFieldSaveableOrScenariesUsable(16, false, true)]
        private readonly bool isBrokenTimeWindow;

        /// <summary>
        /// Заблокирован из-за истечения срока действия
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(17, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsExpired")]
        private readonly bool isExpired;

        /// <summary>
        /// Ошибка дополнительного ввода кода
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsAdditionalCodeInputError")]
        [EventFieldSaveableOrScenariesUsable(18, false, true)]
        private readonly bool isAdditionalCodeInputError;

        /// <summary>
        /// Введен код принуждения
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsDuressCode")]
        [EventFieldSaveableOrScenariesUsable(19, false, true)]
        private readonly bool isDuressCode;

        /// <summary>
        /// Ошибка подтверждения кода
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(20, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsConfirmationCodeError")]
        private readonly bool isConfirmationCodeError;

        /// <summary>
        /// Ожидается подтверждение кода
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(21, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.IsConfirmationWaiting")]
        private readonly bool isConfirmationWaiting;

        /// <summary>
        /// Дата рождения владельца карты
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(22, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.BirthDate")]
        private readonly DateTime birthDate;

        /// <summary>
        /// Режим доступа
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(23, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.PassMode")]
        [EventEnumDescriptionForIntField(typeof(OrionEventPassMode))]
        private readonly int passMode;

        /// <summary>
        /// Идентификатор контролируемой точки
        /// </summary>
        private readonly int deviceItemId;

        /// <summary>
        /// Событие, полученное от Орион Про
        /// </summary>
        [NonSerialized]
        private readonly OrionWsdlService.TEvent _orionOriginalEvent;
        
        /// <summary>
        /// All fields are readonly and have no setters, so the values copied here are fixed for the
        /// life of the event; the constructor does no validation or null checks.
        /// </summary>
        public OrionEvent(EventReceivedArgs orionEventArgs)
        {
            // The same code is stored twice. This field carries
            // EventEnumDescriptionForIntField(OrionEventIDs), so it is shown through that enum's
            // description in slot 0, while eventCode below keeps the raw number in slot 2.
            eventCodeDescription = orionEventArgs.EventCode;
            eventCode = orionEventArgs.EventCode;
            additionalInfo = orionEventArgs.AdditionalInfo;
            accessPointName = orionEventArgs.AccessPointName;
            cardNo = orionEventArgs.CardNo;
            explanation = orionEventArgs.Explanation;
            isAlarm = orionEventArgs.IsAlarm;
            personLastName = orionEventArgs.PersonLastName;
            personFirstName = orionEventArgs.PersonFirstName;
            personMiddleName = orionEventArgs.PersonMiddleName;
            sectionName = orionEventArgs.SectionName;
            tabNum = orionEventArgs.TabNum;
            personId = orionEventArgs.PersonId;
            // deviceItemId has no EventFieldSaveableOrScenariesUsable attribute, so it is not
            // among the numbered event fields. Code reaches it only through the DeviceItemId
            // property.
            deviceItemId = orionEventArgs.DeviceItemId;
            isBlocked = orionEventArgs.IsBlocked;
            isNoRights = orionEventArgs.IsNoRights;
            isBrokenAntipassback = orionEventArgs.IsBrokenAntipassback;
            isBrokenTimeWindow = orionEventArgs.IsBrokenTimeWindow;
            isExpired = orionEventArgs.IsExpired;
            isAdditionalCodeInputError = orionEventArgs.IsAdditionalCodeInputError;
            isDuressCode = orionEventArgs.IsDuressCode;
            isConfirmationCodeError = orionEventArgs.IsConfirmationCodeError;
            isConfirmationWaiting = orionEventArgs.IsConfirmationWaiting;
            birthDate = orionEventArgs.BirthDate;
            // Pass mode stays an int here. It is turned into an OrionEventPassMode through the
            // field attribute and by an explicit cast in GetDescription.
            passMode = orionEventArgs.PassMode;
            // The source object is marked [NonSerialized], so standard serialization skips it. A
            // copy restored that way holds null here, unlike every other field.
            _orionOriginalEvent = orionEventArgs.OrionEvent;
        }

       
        /// <summary>
        /// Событие, полученное от Орион Про
        /// </summary>
        public OrionWsdlService.TEvent OrionOriginalEvent
        {
            // Callers should expect null on an instance that was restored by serialization rather
            // than built by the constructor.
            get { return _orionOriginalEvent; }
        }

       
        /// <summary>
        /// Фамилия владельца карты
        /// </summary>
        public string PersonLastName
        {
            get { return personLastName; }
        }

       
        /// <summary>
        /// Имя владелаца карты
        /// </summary>
        public string PersonFirstName
        {
            get { return personFirstName; }
        }

       
        /// <summary>
        /// Отчество владельца карты
        /// </summary>
        public string PersonMiddleName
        {
            get { return personMiddleName; }
        }

       
        /// <summary>
        /// Идентификатор субъекта доступа, истчоника события, в системе ОРИОН
        /// </summary>
        public int PersonId
        {
            // This is Orion's numeric subject identifier for the person, as received.
            // GetDescription prints it on every description, even when the detailed person block
            // is skipped.
            get { return personId; }
        }

       
        /// <summary>
        /// Код события
        /// </summary>
        public int EventCode
        {
            get { return eventCode; }
        }

       
        /// <summary>
        /// Поступила из-за отсутствия прав доступа
        /// </summary>
        public bool IsNoRights
        {
            get { return isNoRights; }
        }

       
        /// <summary>
        /// Режим доступа
        /// </summary>
        public int PassMode
        {
            // This returns the raw number. Cast it to OrionEventPassMode, as GetDescription does,
            // to get readable text.
            get { return passMode; }
        }

       
        /// <summary>
        /// Ожидается подтверждение кода
        /// </summary>
        public bool IsConfirmationWaiting
        {
            get { return isConfirmationWaiting; }
        }

       
        /// <summary>
        /// Идентификатор контролируемой точки
        /// </summary>
        public int DeviceItemId
        {
            // This getter is the only public access to the controlled point identifier, because
            // the field is not published as an event field.
            get { return deviceItemId; }
        }

       
        /// <summary>
        /// Callback for getting a description.
        /// </summary>
        /// <param name="converter">Converter to use.</param>
		/// <seealso cref="EventTextDescription"/>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The explanation line is written unconditionally. If explanation is null or empty,
            // the line still appears with the label and an empty value, because concatenating null
            // yields an empty string.
            stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.EventDescription + ": " + this.explanation);
            // Additional info reuses the same EventDescription label, so when it is present the
            // text shows two lines with an identical label.
            if (!String.IsNullOrEmpty(additionalInfo)) stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.EventDescription + ": " + this.additionalInfo);
            // The code is printed as a plain decimal number, for example "…: 42", independent of
            // the enum description held in eventCodeDescription.
            stringBuilder.AppendLine(string.Format("{0}: {1}", Strings.Plugins.Integration.Orion.Event.AttributeEventCode, this.eventCode));
            
            // Section and card number lines are skipped entirely when null or empty, so the total
            // line count varies from event to event.
            if (!String.IsNullOrEmpty(sectionName)) stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.SectionName + ": " + this.sectionName);
            if (!String.IsNullOrEmpty(cardNo)) stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.CardNo + ": " + cardNo);
            
            
            // The alarm flag is always present. BoolTextFormatter supplies the text for true or
            // false.
            stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.EventIsAlarm + ": " + BoolTextFormatter.Format(isAlarm));
            // Append, not AppendLine, leaves this line unterminated. If tabNum is empty, the text
            // ends here with no trailing line break; otherwise the AppendLine() below closes it
            // first.
            stringBuilder.Append(string.Format("{0}: {1}",  Strings.Plugins.Integration.Orion.Event.PersonId, this.personId));
            // A non-empty personnel number is the sole switch for the card-owner block. Events
            // without it show none of the flags below, even if some of them are true.
            if (!string.IsNullOrEmpty(tabNum))
            {                
                // Casting an int to the enum always succeeds in C#, even for a number that no
                // OrionEventPassMode member defines; the text then depends on
                // GetLocalizedDescription.
                String passModeDescription = ((OrionEventPassMode)passMode).GetLocalizedDescription();
                stringBuilder.AppendLine();
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.TabNum + ": " + tabNum);               
                // The three name parts are joined with single spaces. A null or empty part leaves
                // a double space or a trailing space, for example "Ivanov  Petrovich" when the
                // first name is missing.
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.CardOwner + ": " + this.personLastName + " " + this.personFirstName + " " +  this.personMiddleName);
                // string.Format prints the DateTime with the current culture's default format,
                // which includes the time of day, usually midnight for a birth date.
                stringBuilder.AppendLine(string.Format("{0}: {1}", Strings.Plugins.Integration.Orion.Event.BirthDate, this.birthDate));
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.PassMode + ": " + passModeDescription);
                // These flag lines use " : " with a space before the colon, unlike the "label:
                // value" lines above. Match this if anything parses the text.
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.IsBlockedField + " : " + BoolTextFormatter.Format(isBlocked));
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.IsExpired + " : " + BoolTextFormatter.Format(isExpired));
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.IsBrokenAntipassback + " : " + BoolTextFormatter.Format(isBrokenAntipassback));
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.IsConfirmationWaiting + " : " + BoolTextFormatter.Format(isConfirmationWaiting));
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.IsDuressCode + " : " + BoolTextFormatter.Format(isDuressCode));
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.IsNoRights + " : " + BoolTextFormatter.Format(isNoRights));
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.IsBrokenTimeWindow + " : " + BoolTextFormatter.Format(isBrokenTimeWindow));
                stringBuilder.AppendLine(Strings.Plugins.Integration.Orion.Event.IsConfirmationCodeError + " : " + BoolTextFormatter.Format(isConfirmationCodeError));                
                // The last flag uses Append so the description does not end with a blank line,
                // mirroring how the PersonId line ends when the block is skipped.
                stringBuilder.Append(Strings.Plugins.Integration.Orion.Event.IsAdditionalCodeInputError + " : " + BoolTextFormatter.Format(isAdditionalCodeInputError));
            }
            // The finished text is wrapped in EventTextDescription. The converter parameter is not
            // used in building it.
            return new EventTextDescription(stringBuilder.ToString());
        }
    }
}
