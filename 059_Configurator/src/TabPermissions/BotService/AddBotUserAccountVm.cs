/*
 * Drives the dialog that adds one or more messenger bot users or edits one existing user. The
 * constructor chooses add or edit mode by whether a user item is passed, then wires messenger and
 * email events so that IsSomeMessengerActive and IsFieldsValid track the form. When OK is pressed,
 * TryProcessOkAsync runs EditUserAsync or AddUserAsync under the wait dialog. Edit sends one
 * update through the user storage, copies the result back into the original item, and re-invites
 * the user. Add registers each entered email one at a time, invites the registered users in
 * parallel, and reports any failures in a single message.
 */
namespace Configurator.TabPermissions.BotService
{
    using Gardalor.Config;
    using Gardalor.MessengerBotIntegration.Clients;
    using Gardalor.MessengerBotIntegration.Responses;
    using Gardalor.MessengerBotIntegrationDTO;
    using Configurator.Common;
    using Configurator.SettingsValidator;
    using Configurator.TabPermissions.BotService.ResponseHandlers;
    using GUISDK;
    using GUISDK.GuiEngine;
    using GUISDK.Helpers;
    using Localization.Strings;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;

    [View(typeof(AddMessengerAccountView))]
    internal class AddBotUserAccountVm : ViewModelWithOkCancelOptions
    {
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IBotServiceClient _botServiceClient;
        private readonly BotServiceSettings _botServiceSettings;
        private readonly IBotUsersEmailsValidator _botUsersEmailsValidator;
        /// <summary>
        /// Null in add mode; in edit mode it holds the item being edited, which EditUserAsync
        /// changes in place only after the server accepts the update.
        /// </summary>
        private readonly BotUserItem _initUserView;
        private readonly IBotUsersStorage _botUsersStorage;
        private readonly IWaitDialog _waitDialog;
        private readonly IErrorResponseHandler _errorResponseHandler;

        /// <summary>
        /// Passing null for userItem selects add mode. userGroups must not be empty, because both
        /// modes can fall back to First(), which throws on an empty list.
        /// </summary>
        public AddBotUserAccountVm(IUserInteractiveService userInteractiveService,
            IBotServiceClient botServiceClient,
            BotServiceSettings botServiceSettings,
            List<UserGroup> userGroups,
            IBotUsersEmailsValidator botUsersEmailsValidator,
            IBotUsersStorage botUsersStorage,
            string title,
            IWaitDialog waitDialog,
            IErrorResponseHandler errorResponseHandler,
            BotUserItem userItem = null) : base(title, string.Empty)
        {
            _userInteractiveService = userInteractiveService;
            _botServiceClient = botServiceClient;
            _botServiceSettings = botServiceSettings;
            _botUsersEmailsValidator = botUsersEmailsValidator;

            _botUsersStorage = botUsersStorage;
            _waitDialog = waitDialog;
            _errorResponseHandler = errorResponseHandler;

            // Starts empty and receives only the users that AddUserAsync registered successfully.
            BotUsersList = new ObservableRangeCollection<BotUserItem>();
            UserGroups = new ObservableCollection<UserGroup>(userGroups);

            if (userItem == null)
            {
                UserView = new BotUserItem(botUsersEmailsValidator) { };
                IsEdit = false;
                SelectedUserGroup = userGroups.First();
            }
            else 
            {
                _initUserView = userItem;
                // If no group Id equals the user's GroupToken, the user is shown in the first
                // group instead.
                SelectedUserGroup = userGroups.FirstOrDefault(group => group.Id == userItem.GroupToken);

                if (SelectedUserGroup == null)
                {
                    SelectedUserGroup = userGroups.First();
                }

                // Form edits go to UserView; EditUserAsync writes them into _initUserView only
                // after a successful update.
                UserView = new BotUserItem(botUsersEmailsValidator, userItem);
                // IsEdit must be set before the check below, because that check ends in
                // CheckFieldsAreValid, which skips the email rules only when IsEdit is true. Add
                // mode runs no initial check, so validity is first computed when a messenger
                // toggles or the email result changes.
                IsEdit = true;
                CheckSomeMessengerIsActive();
            }

            // Each messenger toggle recomputes IsSomeMessengerActive, which in turn recomputes
            // IsFieldsValid.
            foreach (var messenger in UserView.Messengerlist)
            {
                messenger.ActiveChanged += CheckSomeMessengerIsActive;
            }

            UserView.EmailValidationResultChanged += CheckFieldsAreValid;
        }
        #region Binded

        public bool IsEdit
        {
            get { return NotifyPropertyGet(() => IsEdit); }
            private set { NotifyPropertySet(() => IsEdit, value); }
        }

        public bool IsSomeMessengerActive
        {
            get { return NotifyPropertyGet(() => IsSomeMessengerActive); }
            // The setter recomputes IsFieldsValid, so both flags stay in step no matter who sets
            // this.
            set { NotifyPropertySet(() => IsSomeMessengerActive, value); CheckFieldsAreValid(); }
        }

        public ObservableRangeCollection<BotUserItem> BotUsersList
        {
            get { return NotifyPropertyGet(() => BotUsersList); }
            set { NotifyPropertySet(() => BotUsersList, value); }
        }


        public BotUserItem UserView
        {
            get { return NotifyPropertyGet(() => UserView); }
            set { NotifyPropertySet(() => UserView, value); }
        }

        public ObservableCollection<UserGroup> UserGroups
        {
            get { return NotifyPropertyGet(() => UserGroups); }
            set { NotifyPropertySet(() => UserGroups, value); }
        }

        public UserGroup SelectedUserGroup
        {
            get { return NotifyPropertyGet(() => SelectedUserGroup); }
            set { NotifyPropertySet(() => SelectedUserGroup, value); }
        }

        public bool IsFieldsValid
        {
            get { return NotifyPropertyGet(() => IsFieldsValid); }
            set { NotifyPropertySet(() => IsFieldsValid, value); }
        }
        #endregion

        private void CheckSomeMessengerIsActive()
        {
            IsSomeMessengerActive = UserView.Messengerlist.Any(messenger => messenger.IsActive);
        }

        private void CheckFieldsAreValid()
        {
            var isEmailValid = UserView.EmailsValidationResult.Status == ValidationStatus.Ok;
            // In edit mode the email is ignored. In add mode an empty field fails here even though
            // the email validator reports Ok for empty text; for example, no email with one
            // messenger active still gives false.
            var isInfoValid = IsEdit || (!UserView.IsEmailEmpty && isEmailValid);

            IsFieldsValid = isInfoValid && IsSomeMessengerActive;
        }

        /// <summary>
        /// Returns true on both paths, including when errors were only reported to the user.
        /// </summary>
        protected override async Task<bool> TryProcessOkAsync()
        {
            if (this.IsEdit)
            {
                 _waitDialog.ShowAndRun(1, Strings.FaceRecognitionPlugin.Catalog.Wait, true, string.Empty);

                await this.EditUserAsync();

                _waitDialog.Close();                
                  
                return true;
            }

            _waitDialog.ShowAndRun(1, Strings.FaceRecognitionPlugin.Catalog.Wait, true, string.Empty);

            await this.AddUserAsync();

            _waitDialog.Close();

            return true;
        }

        private async Task EditUserAsync()
        {
            _waitDialog.Show(true);
            // The count of 2 matches the two StartLongOperation steps in this method.
            _waitDialog.PrepareForLongOperations(2, string.Empty);
            _waitDialog.StartLongOperation(Strings.Configurator.BotService.ChangeUserData);
            // The user sent to the server is UserView.BotUser, changed in place by UpdateUser.
            var user = UpdateUser(UserView);

            var response = await _botUsersStorage.UpdateUserAsync(user);
            // The arguments are positional: five nulls keep the defaults for connection, server,
            // unknown, conflict and forbidden errors, and the last two strings fill the not-found
            // and not-modified messages.
            var isErrorHandled = _errorResponseHandler.HandleErrors(response, null, null, null, null, null, Strings.Configurator.BotService.ResponseError.UpdateUserNotFound, Strings.Configurator.BotService.ResponseError.UpdateUserNotModified);
            // On a reported error, return before touching _initUserView, so the list keeps showing
            // the old data.
            if (isErrorHandled)
            {
                _waitDialog.Close();
                return;
            }

            _initUserView.Name = UserView.Name;
            _initUserView.GroupToken = SelectedUserGroup.Id;

            foreach (var messengerItem in UserView.Messengerlist)
            {
                // Assumes the original item has every messenger type found in UserView; First
                // throws otherwise.
                var initMessenger = _initUserView.Messengerlist.First(mi => mi.MessengerType == messengerItem.MessengerType);
                initMessenger.IsActive = messengerItem.IsActive;

                // An active messenger moves from NotActivated to Invited but keeps any other
                // state. An inactive one always goes back to NotActivated.
                if (messengerItem.IsActive)
                {
                    if (initMessenger.State == MessengerState.NotActivated)
                    {
                        initMessenger.State = MessengerState.Invited;
                    }
                }
                else
                {
                    initMessenger.State = MessengerState.NotActivated;
                }
            }
            
            _waitDialog.StartLongOperation(Strings.Configurator.BotService.ChangeUserData);

            // The invite is sent only after the update succeeded. If it fails, the user is told,
            // but the saved changes stay.
            var isInviteSended = await SendInviteAsync(user);

            if (!isInviteSended)
            {
                _waitDialog.Close();
                _userInteractiveService.ShowInfo(string.Format(Strings.Configurator.BotService.NotInvitedUserMessage, user.Email));
            }
        }

        /// <summary>
        /// Overwrites name, emails, group and messengers on the BotUser held by the view and
        /// returns that same instance.
        /// </summary>
        private BotUser UpdateUser(BotUserItem userView)
        {
            var user = userView.BotUser;

            user.Name = userView.Name;
            user.Email = userView.EmailOrEmails;
            user.GroupToken = SelectedUserGroup.Id;
            // The messenger list is rebuilt from the checkboxes, so the server sees each active
            // messenger as Invited, whatever its state was before.
            user.Messengers = new List<MessengerItem>();
            var messengers = userView.Messengerlist.Select(mi => new MessengerItem
            {
                MessengerType = mi.MessengerType,
                State = mi.IsActive ? MessengerState.Invited : MessengerState.NotActivated
            });

            user.Messengers.AddRange(messengers);

            return user;
        }

        /// <summary>
        /// Registration failures do not stop the loop. Only the users that were registered get
        /// invited, and both kinds of failure are collected for one summary at the end.
        /// </summary>
        private async Task AddUserAsync()
        {
            _waitDialog.Show(true);
            _waitDialog.PrepareForLongOperations(2, string.Empty);
            _waitDialog.StartLongOperation(Strings.Configurator.BotService.AddingUser);
            var emails = UserView.GetEmails();
            // When several emails are entered, each user is named from its email rather than from
            // the shared name field.
            var useEmailName = UserView.ContainsSeveralEmails;
            var registeredUsers = new List<BotUser>();
            var notRegisteredUsersResults = new List<RegistrationBotUserResult>();

            foreach (var email in emails)
            {
                var user = CreateUser(email, useEmailName);

                // Each registration is awaited before the next one starts, so they reach the
                // storage one by one and in input order.
                var result = await RegisterAsync(user);

                if (result.ResultStatus != ResultStatus.Success)
                {
                    notRegisteredUsersResults.Add(result);
                    continue;
                }

                registeredUsers.Add(result.BotUser);

                var botUserItem = new BotUserItem(_botUsersEmailsValidator, result.BotUser);
                BotUsersList.Add(botUserItem);
            }
            
            // This is the second progress step announced in PrepareForLongOperations.
            _waitDialog.StartLongOperation(Strings.Configurator.BotService.AddingUser);
            var notInvitedUsers = await InviteUsersAsync(registeredUsers);

            ShowSaveInfoIfNeeded(notRegisteredUsersResults, notInvitedUsers);

            _waitDialog.Close();
        }

        /// <summary>
        /// Builds a new BotUser with a fresh Guid token for one email. As a side effect, it points
        /// UserView.BotUser at that user, so after the add loop it refers to the last one created.
        /// </summary>
        private BotUser CreateUser(string email, bool useEmailName)
        {
            var selectedUserGroupToken = SelectedUserGroup.Id;

            var user = new BotUser
            {
                Email = email,
                GroupToken = selectedUserGroupToken,
                Token = Guid.NewGuid(),
                Messengers = new List<MessengerItem>()
            };

            UserView.BotUser = user;

            if (useEmailName || string.IsNullOrEmpty(UserView.Name))
            {
                // The name becomes the text before the first '@', and the whole email when the
                // email has no '@'.
                user.Name = email.Split('@').First();
            }
            else
            {
                user.Name = UserView.Name;
            }

            var messengers = UserView.Messengerlist.Select(mi => new MessengerItem
            {
                MessengerType = mi.MessengerType,
                State = mi.IsActive ? MessengerState.Invited : MessengerState.NotActivated
            });

            user.Messengers.AddRange(messengers);

            return user;
        }

        /// <summary>
        /// Sends all invites at once and returns the users whose invite did not succeed; an empty
        /// input gives an empty result.
        /// </summary>
        private async Task<List<BotUser>> InviteUsersAsync(List<BotUser> registeredUsers)
        {
            var invitings = registeredUsers.Select(SendInviteAsync).ToList();
            // Task.WhenAll keeps the order of its input, so isInvitedList[i] belongs to
            // registeredUsers[i].
            var isInvitedList = await Task.WhenAll(invitings);

            var notInvitedUsersList = new List<BotUser>();
            for (int i = 0; i < isInvitedList.Length; i++)
            {
                var user = registeredUsers[i];
                var isInvited = isInvitedList[i];

                if (!isInvited)
                {
                    notInvitedUsersList.Add(user);
                }
            }

            return notInvitedUsersList;
        }

        /// <summary>
        /// Shows nothing when both lists are empty; otherwise it closes the wait dialog and shows
        /// one combined message.
        /// </summary>
        private void ShowSaveInfoIfNeeded(List<RegistrationBotUserResult> notRegisteredUsersResults, List<BotUser> notInvitedUsers)
        {
            if (!notRegisteredUsersResults.Any() && !notInvitedUsers.Any())
            {
                return;
            }

            string notRegisteredUsersMessage = string.Empty;
            if (notRegisteredUsersResults.Any())
            {
                // Aggregate would throw on an empty sequence; here it is reached only when the
                // list has items, and it joins the emails with ", ".
                var notRegsiteredUsersEmails = notRegisteredUsersResults.Select(result => result.BotUser.Email).Aggregate((s1, s2) => s1 + ", " + s2);

                // When failures are mixed, a license refusal wins over a connection error, and a
                // connection error wins over the generic message.
                if (notRegisteredUsersResults.Any(result => result.ResultStatus == ResultStatus.LicenseForbidden))
                {
                    notRegisteredUsersMessage = string.Format(Strings.Configurator.BotService.NotRegisteredUsersLicenseForbiddenMessage, notRegsiteredUsersEmails);
                }
                else if (notRegisteredUsersResults.Any(result => result.ResultStatus == ResultStatus.ConnectionError))
                {
                    // The connection-error message names no emails.
                    notRegisteredUsersMessage = string.Format(Strings.Configurator.BotService.ResponseError.ConnectionError);
                }
                else
                {
                    notRegisteredUsersMessage = string.Format(Strings.Configurator.BotService.NotRegisteredUsersMessage, notRegsiteredUsersEmails);
                }
            }

            string notInvitedUsersMessage = string.Empty;
            if (notInvitedUsers.Any())
            {
                var notInvitedEmails = notInvitedUsers.Select(u => u.Email).Aggregate((s1, s2) => s1 + ", " + s2);
                notInvitedUsersMessage = string.Format(Strings.Configurator.BotService.NotInvitedUsersMessage, notInvitedEmails);
            }
            _waitDialog.Close();
            // The two parts are joined with a newline even when one is empty, so a message with
            // only invite failures begins with a blank line.
            _userInteractiveService.ShowInfo(notRegisteredUsersMessage + "\n" + notInvitedUsersMessage);
        }

        /// <summary>
        /// Pairs the user with the response status, so that failed registrations can still be
        /// reported by email.
        /// </summary>
        private async Task<RegistrationBotUserResult> RegisterAsync(BotUser user)
        {
            var response = await _botUsersStorage.RegisterUserAsync(user);
            return new RegistrationBotUserResult
            {
                BotUser = user,
                ResultStatus = response.GetResultStatus()
            };
        }

        /// <summary>
        /// True only for ResultStatus.Success; every other status counts as not invited.
        /// </summary>
        private async Task<bool> SendInviteAsync(BotUser user)
        {
            var inviteResponse = await _botServiceClient.SendInviteAsync(
            _botServiceSettings.CompanyAccount,
            _botServiceSettings.SystemToken,
            user);

            return inviteResponse.GetResultStatus() == ResultStatus.Success;
        }
    }
}
