using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Configurator.SettingsValidator;
using Configurator.TabPermissions.BotService.Validators;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabPermissions.BotService
{
    /// <summary>
    /// A bot user as the dialogs edit it: name, one address or several (to add several users at
    /// once), the group and a row per messenger. The address is validated on every change.
    /// </summary>
    internal class BotUserItem : BaseViewModel
    {
        private readonly BotUserEmailObjectValidator _emailValidator;
        private readonly ITextSplitter _textSplitter = new EmailSplitter();

        /// <summary>A new user: every messenger off.</summary>
        public BotUserItem(IBotUsersEmailsValidator botUsersEmailsValidator)
            : this(botUsersEmailsValidator, new BotUser(), false)
        {
        }

        /// <summary>A copy of an item to edit; the item itself stays as it is.</summary>
        public BotUserItem(IBotUsersEmailsValidator botUsersEmailsValidator, BotUserItem item)
            : this(botUsersEmailsValidator, Copy(item), true)
        {
        }

        public BotUserItem(IBotUsersEmailsValidator botUsersEmailsValidator, BotUser botUser)
            : this(botUsersEmailsValidator, botUser, true)
        {
        }

        private BotUserItem(IBotUsersEmailsValidator botUsersEmailsValidator, BotUser botUser, bool isEdit)
        {
            _emailValidator = new BotUserEmailObjectValidator(botUsersEmailsValidator, _textSplitter, isEdit);
            _emailValidator.ValidationStatusChanged += result =>
            {
                EmailsValidationResult = result;
                EmailValidationResultChanged?.Invoke();
            };
            BotUser = botUser;
            Name = botUser.Name;
            Token = botUser.Token;
            GroupToken = botUser.GroupToken;
            Messengerlist = Enum.GetValues(typeof(MessengersChannelType)).Cast<MessengersChannelType>()
                .Select(type => new UsersTableItem
                {
                    MessengerType = type,
                    State = botUser.Messengers.FirstOrDefault(messenger => messenger.MessengerType == type)?.State ?? MessengerState.NotActivated,
                })
                .ToList();
            foreach (UsersTableItem messenger in Messengerlist)
            {
                messenger.IsActive = botUser.Messengers.Any(item => item.MessengerType == messenger.MessengerType && item.State != MessengerState.NotActivated && item.State != MessengerState.Hide);
            }
            EmailOrEmails = botUser.Email;
        }

        public event Action EmailValidationResultChanged;

        public BotUser BotUser { get; set; }

        public Guid Token { get; }

        public Guid GroupToken { get; set; }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set { NotifyPropertySet(() => Name, value); }
        }

        public string EmailOrEmails
        {
            get { return NotifyPropertyGet(() => EmailOrEmails); }
            set
            {
                NotifyPropertySet(() => EmailOrEmails, value);
                _emailValidator.UpdateValidationObject(value);
            }
        }

        public ValidationResult EmailsValidationResult
        {
            get { return NotifyPropertyGet(() => EmailsValidationResult); }
            private set { NotifyPropertySet(() => EmailsValidationResult, value); }
        }

        public List<UsersTableItem> Messengerlist { get; }

        public bool IsEmailEmpty => string.IsNullOrWhiteSpace(EmailOrEmails);

        public bool ContainsSeveralEmails => GetEmails().Length > 1;

        private static BotUser Copy(BotUserItem item)
        {
            return new BotUser
            {
                Token = item.Token,
                Name = item.Name,
                Email = item.EmailOrEmails,
                GroupToken = item.GroupToken,
                Messengers = item.Messengerlist.Select(messenger => new MessengerItem { MessengerType = messenger.MessengerType, State = messenger.State }).ToList()
            };
        }

        public string[] GetEmails()
        {
            return IsEmailEmpty ? new string[0] : _textSplitter.SplitText(EmailOrEmails);
        }
    }
}
