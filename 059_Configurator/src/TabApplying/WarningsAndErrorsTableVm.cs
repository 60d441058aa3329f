/*
 * View model holding the notifications for the warnings and errors table. Each added item first
 * has its text limited to at most 600 characters. Errors are inserted at the top and other types
 * are appended, so errors always precede the rest and the newest error comes first.
 */
using System;
using System.Collections.ObjectModel;
using System.Timers;
using Gardalor.ClientServer.Config;
using GUISDK.Helpers;
using Localization.Strings;
using Localization.Strings.Configurator;
using ServersConfigurator;

namespace Configurator.TabApplying
{
    internal class WarningsAndErrorsTableVm: BaseViewModel
    {
        public WarningsAndErrorsTableVm()
        {
            Notifications = new ObservableCollection<NotificationItem>();
        }

        public ObservableCollection<NotificationItem> Notifications
        {
            get { return NotifyPropertyGet(() => Notifications); }
            private set { NotifyPropertySet(() => Notifications, value); }
        }

        public void Clear()
        {
            Notifications.Clear();
        }

        public void AddNotificationErrorsFirst(NotificationItem notificationItem)
        {
            notificationItem.SetNotification(TrimDescriptionIfBigEnough(notificationItem.GetNotification()));
            if (notificationItem.GetType() == NotificationType.Error)
                Notifications.Insert(0, notificationItem);
            else 
                Notifications.Add(notificationItem);
        }

        /// <summary>
        /// Text under 600 characters is returned unchanged. Longer text is cut at the last comma at
        /// or before 600 minus the length of the space-plus-GeneralEditor.AndOthers ending, and
        /// that ending is appended; with no such comma it is cut to 597 characters plus "...". For
        /// example, a 700-character list whose last early-enough comma is at 550 keeps 550
        /// characters plus the ending.
        /// </summary>
        private string TrimDescriptionIfBigEnough(string notificationDescription)
        {
            const int maxLettersCountInDescription = 600;
            var result = notificationDescription;
            if (result.Length < maxLettersCountInDescription)
                return result;
            var endingDescriptionText = " " + GeneralEditor.AndOthers;
            var commaIndexNearMax = FindCommaIndexNearIndex(result, maxLettersCountInDescription - endingDescriptionText.Length);
            string descriptionTrimmed;
            if (commaIndexNearMax == -1)
                descriptionTrimmed = result.Substring(0, maxLettersCountInDescription - "...".Length) + "...";
            else
                descriptionTrimmed = result.Substring(0, commaIndexNearMax) + endingDescriptionText;
            return descriptionTrimmed;
        }

        private int FindCommaIndexNearIndex(string description, int maxLettersCountInDescription)
        {
            return description.LastIndexOf(",", maxLettersCountInDescription, StringComparison.Ordinal);
        }
    }
}
