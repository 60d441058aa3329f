using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;
using Localization;
using OrionPlugin.Service;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OrionPlugin
{
    /// <summary>
    /// Событие открытия двери. Призвано отражать, что на точку доступа получен запрос на открытие, и принято решение об открытии.
    /// </summary>
    [Guid("44EC5EF4-EBFD-4F18-8DFE-AEE486DFDF53")]
    [EventTreePath("EventTree.Integrations")]
    [EventLocalizedName("Plugins.Integration.Orion.Event.OrionDoorOpenedEvent")]
    [GardalorSerializable]
    [Serializable]
    [EventSaveable(EventSaveMode.NotSave, "oriondooropenedevent", EventGenerationFrequency.Low)]
    class OrionDoorOpenedEvent : RawEvent
    {
        /// <summary>
        /// Контролируемая точка
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.LinkedDoorName")]
        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        private readonly String linkedDoorName;

        /// <summary>
        /// Полное имя пользователя, получившего доступ
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.PersonFullName")]
        [EventFieldSaveableOrScenariesUsable(1, false, true)]
        private readonly String personFullName;

        /// <summary>
        /// Режим доступа, с которым обратился пользователь
        /// </summary>
        [EventFieldLocalizedName("Plugins.Integration.Orion.Event.PassMode")]
        [EventFieldSaveableOrScenariesUsable(2, false, true)]
        private readonly String passMode;

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="linkedDoorNameLocal">Контролируемая точка</param>
        /// <param name="personFullNameLocal">Полное имя пользователя, получившего доступ</param>
        /// <param name="passModeLocal">Режим доступа, с которым обратился пользователь</param>
        public OrionDoorOpenedEvent(String linkedDoorNameLocal, String personFullNameLocal, OrionEventPassMode passModeLocal)
        {
            // Builds the "door opened" event that is raised once access at a point is granted. All
            // three values are fixed at construction.
            linkedDoorName = linkedDoorNameLocal;
            personFullName = personFullNameLocal;
            // The pass mode is turned into localized text here and stored as a string. The saved
            // event keeps the wording of the language active when it was created, not the viewer's
            // language.
            passMode = passModeLocal.GetLocalizedDescription();
        }

        /// <summary>
        /// Событие
        /// </summary>
        /// <param name="converter">Конвертер</param>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The result is one line without a line break, roughly "<access allowed>: <door> <for>
            // <person> <on> <pass mode>". The pass mode is lowercased because it sits in the
            // middle of the sentence. If the localized description were null, ToLowerInvariant
            // would throw.
            stringBuilder.Append(Strings.Plugins.Integration.Orion.TwoFactorVerification.AccessAllowed + ": " + this.linkedDoorName + " " + Strings.Plugins.Integration.Orion.TwoFactorVerification.For + " " + this.personFullName + " " + Strings.Plugins.Integration.Orion.TwoFactorVerification.On + " " + this.passMode.ToLowerInvariant());
            return new EventTextDescription(stringBuilder.ToString());
        }
    }
}
