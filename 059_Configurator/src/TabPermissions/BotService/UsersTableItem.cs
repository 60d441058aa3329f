/*
 * Holds one messenger's invite state for a bot user. Setting State also sets IsActive, which is
 * false only for MessengerState.Hide, and every set of IsActive calls ActiveChanged.
 */
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using System;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.BotService
{
    public class UsersTableItem : BaseViewModel
    {
        public Action ActiveChanged;

        public MessengersChannelType MessengerType
        {
            get { return NotifyPropertyGet(() => MessengerType); }
            set { NotifyPropertySet(() => MessengerType, value); }
        }

        /// <summary>
        ///     Состояния сообщения приглашения бота в месседжер.
        /// </summary>
        public MessengerState State
        {
            get { return NotifyPropertyGet(() => State); }
            set
            {
                NotifyPropertySet(() => State, value);
                IsActive = value != MessengerState.Hide;
            }
        }

        /// <summary>
        ///     Включена ли возможность отправлять приглашение.
        /// </summary>
        public bool IsActive
        {
            get { return NotifyPropertyGet(() => IsActive); }
            set
            {
                NotifyPropertySet(() => IsActive, value);
                // Called on every set, including those made through State, whether or not the
                // value changed.
                ActiveChanged?.Invoke();
            }
        }
    }
}
