/*
 * Loads the log message types and subtypes from the network service, together with the saved
 * filter settings. Once the view supplies a tree builder, it has that builder draw a selectable
 * tree, and GetSettings later reads the user's choices back out of the same builder. The order of
 * calls matters: LoadMessageTypesAsync must finish before BuildTree does anything, and BuildTree
 * must have run before GetSettings, because only BuildTree stores the builder. Apart from
 * AllowAllEvents, the class keeps no selection state of its own.
 */
namespace MiteNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using GUISDK.Helpers;

    /// <summary>
    /// Модель представления для <see cref="MsgTypeFilterSettings"/>
    /// </summary>
    internal class MessageTypeFilterViewModel : INotifyPropertyChanged
    {
        private bool _allowAllEvents;
        /// <summary>
        /// Set only at the end of LoadMessageTypesAsync. BuildTree checks it so the tree is never
        /// drawn from half-loaded data.
        /// </summary>
        private bool _settingsReceived;
        private IEnumerable<LogMessageTypeSlimInfo> _messageTypesSlimInfos;
        private IEnumerable<LogMessageSubtypeSlimInfo> _messageSubTypesSlimInfos;
        /// <summary>
        /// Settings passed to the last load. BuildTree hands them to the builder so the saved
        /// choices show up in the tree.
        /// </summary>
        private MsgTypeFilterSettings _previousMsgTypeFilterSettings;
        /// <summary>
        /// Assigned in BuildTree and read by GetSettings, which dereferences it without a check.
        /// </summary>
        private MessageTypesTreeBuilder _messageTypesTreeBuilder;

        /// <summary>
        /// Событие изменения свойства
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Разрешены ли все типы событий
        /// </summary>
        public bool AllowAllEvents
        {
            get => _allowAllEvents;
            set
            {
                if (value == _allowAllEvents)
                {
                    return;
                }

                _allowAllEvents = value;
                OnPropertyChanged(nameof(AllowAllEvents));
            }
        }

        /// <summary>
        /// Builds a new settings object from the builder's current state, not from the
        /// AllowAllEvents property or the previously loaded settings. ToList copies the
        /// identifiers, so later changes to the tree do not alter the returned lists.
        /// </summary>
        public MsgTypeFilterSettings GetSettings()
        {
            return new MsgTypeFilterSettings
            {
                AllowAllEvents = _messageTypesTreeBuilder.AreAllTypesAllowed,
                AllowedMsgSubTypes = _messageTypesTreeBuilder.GetAllowedSubTypeIdentifiers().ToList(),
                AllowedLogMsgTypes = _messageTypesTreeBuilder.GetAllowedTypeIdentifiers().ToList()
            };
        }

        /// <summary>
        /// Загружает список типов выбранных событий
        /// </summary>
        public async Task LoadMessageTypesAsync(MsgTypeFilterSettings msgTypeFilterSettings,
            CalraTec.LNetworkServiceClient authorizedClient)
        {
            // Assigned before the awaits, so PropertyChanged fires immediately while the type
            // lists are still loading.
            AllowAllEvents = msgTypeFilterSettings.AllowAllEvents;
            // The two requests run one after the other, types first and then subtypes. If either
            // throws, _settingsReceived is not set by this call.
            _messageTypesSlimInfos = await GetMessageTypesAsync(authorizedClient);
            _messageSubTypesSlimInfos = await GetMessageSubTypesAsync(authorizedClient);
            _previousMsgTypeFilterSettings = msgTypeFilterSettings;
            // Set last, after both lists and the settings are stored, because BuildTree relies on
            // all three.
            _settingsReceived = true;
        }


        /// <summary>
        /// Строит дерево событий
        /// </summary>
        public void BuildTree(MessageTypesTreeBuilder messageTypesTreeBuilder)
        {
            // If the data context arrives before loading has finished, this call is simply
            // dropped.
            if (!_settingsReceived)
            {
                return;
            }
            // The builder is stored on the calling thread before the tree-building work is passed
            // to Invoking.InvokeIfRequired.
            _messageTypesTreeBuilder = messageTypesTreeBuilder;
            Invoking.InvokeIfRequired(() =>
                messageTypesTreeBuilder.BuildTree(_messageTypesSlimInfos, _messageSubTypesSlimInfos, _previousMsgTypeFilterSettings));
        }

        /// <summary>
        /// Получение информации о подтипах событий
        /// </summary>
        private static async Task<IEnumerable<LogMessageSubtypeSlimInfo>> GetMessageSubTypesAsync(CalraTec.ILNetworkService client)
        {
            var logMessagesSubtypesRequest = new CalraTec.GetLogMessageSubtypesRequest();
            var response = await client.GetLogMessageSubtypesAsync(logMessagesSubtypesRequest);
            return response.GetLogMessageSubtypesResult;
        }

        /// <summary>
        /// Получение информации о типах событий
        /// </summary>
        private static async Task<IEnumerable<LogMessageTypeSlimInfo>> GetMessageTypesAsync(CalraTec.ILNetworkService client)
        {
            var logMessagesRequest = new CalraTec.GetLogMessageTypesRequest();
            var response = await client.GetLogMessageTypesAsync(logMessagesRequest);
            return response.GetLogMessageTypesResult;
        }

        /// <summary>
        /// Возникает при изменении свойства
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call makes raising the event a no-op when nothing is
            // subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
