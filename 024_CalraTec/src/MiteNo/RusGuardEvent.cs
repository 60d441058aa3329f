/*
 * Event raised for one message from the external system. The constructor copies the message's
 * device, employee, operator and text fields into read-only fields, stores its type and subtype as
 * ints, and builds a combined employee name. Attributes on each field give it a localized name and
 * an index, and tie the two int fields to enums for their descriptions. GetDescription assembles
 * one line of text: it starts with the localized type name and appends each optional part only
 * when that part has non-whitespace text.
 */
namespace MiteNo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using Gardalor.Events;
    using Gardalor.RealTimeFrameProviding;
    using Localization;
    using Strings = Localization.Strings;

    /// <summary>
    /// Событие RusGuard
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [EventLocalizedName("Plugins.Integration.RusGuard.Event.EventName")]
    [Guid("9D2FCE03-04AD-4BC4-B267-7B88ADBD175A")]
    [EventSaveable(EventSaveMode.Always, "rusguardevents", EventGenerationFrequency.Medium)]
    [EventTreePath(new[] { "EventTree.Integrations" })]
    internal class RusGuardEvent : RawEvent
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public RusGuardEvent(LogMessage message)
        {
            DriverName = message.DriverName;
            EmployeeGroupFullName = message.EmployeeGroupFullName;
            EmployeeGroupName = message.EmployeeGroupName;
            // The raw numeric value is kept. GetDescription casts it back to RusGuardEventType, so
            // the message's type numbering must line up with that enum to produce a matching
            // description.
            EventType = (int)message.LogMessageType;
            // Stored the same way as the type. Its enum, RusGuardEventSubType, is linked only
            // through the field attribute and is not used in GetDescription.
            EventSubType = (int)message.LogMessageSubType;
            EmployeeFirstName = message.EmployeeFirstName;
            EmployeeSecondName = message.EmployeeSecondName;
            EmployeeLastName = message.EmployeeLastName;
            // The three name parts are passed in first, second, last order. How empty parts are
            // joined is left to EmployeeNameHelper.
            EmployeeFullName = EmployeeNameHelper.GetEmployeeFullName(new[]
                {message.EmployeeFirstName, message.EmployeeSecondName, message.EmployeeLastName });
            Message = message.Message;
            Details = message.Details;
            OperatorFullName = message.OperatorFullName;
            OperatorLogin = message.OperatorLogin;
        }

        /// <summary>
        /// Тип события RusGuard.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        [EventEnumDescriptionForIntField(typeof(RusGuardEventType))]
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.EventType")]
        private readonly int EventType;

        /// <summary>
        /// Имя оборудования
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.DriverName")]
        [EventFieldSaveableOrScenariesUsable(1, false, true)]
        private readonly string DriverName;

        /// <summary>
        /// Полное имя кадровой группы
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(2, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.EmployeeGroupFullName")]
        private string EmployeeGroupFullName;

        /// <summary>
        /// Краткое имя кадровой группы
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(3, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.EmployeeGroupName")]
        private readonly string EmployeeGroupName;

        /// <summary>
        /// Сообщение
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.Message")]
        [EventFieldSaveableOrScenariesUsable(4, false, true)]
        private readonly string Message;

        /// <summary>
        /// Подтип события RusGuard.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(5, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.EventSubType")]
        [EventEnumDescriptionForIntField(typeof(RusGuardEventSubType))]
        private readonly int EventSubType;

        /// <summary>
        /// Имя сотрудника
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(6, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.EmployeeFirstName")]
        private readonly string EmployeeFirstName;

        /// <summary>
        /// Фамилия сотрудника
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.EmployeeSecondName")]
        [EventFieldSaveableOrScenariesUsable(7, false, true)]
        private readonly string EmployeeSecondName;

        /// <summary>
        /// Отчество сотрудника
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.EmployeeLastName")]
        [EventFieldSaveableOrScenariesUsable(8, false, true)]
        private readonly string EmployeeLastName;

        /// <summary>
        /// Полное имя сотрудника
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(9, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.EmployeeFulltName")]
        private readonly string EmployeeFullName;

        /// <summary>
        /// Подробнее
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.Details")]
        [EventFieldSaveableOrScenariesUsable(10, false, true)]
        private readonly string Details;

        /// <summary>
        /// Полное имя оператора
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.OperatorFullName")]
        [EventFieldSaveableOrScenariesUsable(11, false, true)]
        private readonly string OperatorFullName;

        /// <summary>
        /// Логин оператора
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(12, false, true)]
        [EventFieldLocalizedName("Plugins.Integration.RusGuard.Event.OperatorLogin")]
        private readonly string OperatorLogin;

        /// <inheritdoc/>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            // The type name is always the first part of the text, even when every other field is
            // blank.
            string eventTypeDescription = ((RusGuardEventType)EventType).GetLocalizedDescription();
            var stringBuilder = new StringBuilder();
            // Every part begins with its own separator (a space or ", "), so the finished text
            // starts with a space.
            stringBuilder.Append($" { eventTypeDescription }");

            // IsNullOrWhiteSpace skips null, empty and blank values alike, so missing fields leave
            // no stray separators.
            if (!string.IsNullOrWhiteSpace(DriverName))
            {
                stringBuilder.Append($" { DriverName }");
            }

            if (!string.IsNullOrWhiteSpace(Message))
            {
                // Message is set off with a comma. Details, below, gets only a space, so it reads
                // as a continuation of the message.
                stringBuilder.Append($", { Message }");
            }

            if (!string.IsNullOrWhiteSpace(Details))
            {
                stringBuilder.Append($" { Details }");
            }

            if (!string.IsNullOrWhiteSpace(EmployeeFullName))
            {
                // Only the combined full name is shown. The separate name parts are stored but not
                // used here.
                stringBuilder.Append($", { Strings.Plugins.Integration.RusGuard.EventLog.Employee } - {EmployeeFullName }");
            }

            if (!string.IsNullOrWhiteSpace(EmployeeGroupName))
            {
                // The short group name is used. EmployeeGroupFullName does not appear in the text.
                stringBuilder.Append($", { Strings.Plugins.Integration.RusGuard.Event.EmployeeGroupName } - { EmployeeGroupName }");
            }

            // The operator part appears when either field has text. The login is always written in
            // it, even when blank, and the full name is added in parentheses only when present.
            // Example: login "op" with full name "Ann Lee" gives ", <operator label> - op (Ann
            // Lee)", while a full name alone gives ", <operator label> -  (Ann Lee)".
            if (!string.IsNullOrWhiteSpace(OperatorFullName) || !string.IsNullOrWhiteSpace(OperatorLogin))
            {
                stringBuilder.Append($", { Strings.Plugins.Integration.RusGuard.EventLog.Operator } - { OperatorLogin }");
                if (!string.IsNullOrWhiteSpace(OperatorFullName))
                {
                    stringBuilder.Append($" ({ OperatorFullName })");
                }
            }

            // Example: with device "Gate", message "M", no details, employee "Ann Lee", no group
            // and no operator, the text is " <type> Gate, M, <employee label> - Ann Lee".
            return new EventTextDescription(stringBuilder.ToString());
        }
    }
}
