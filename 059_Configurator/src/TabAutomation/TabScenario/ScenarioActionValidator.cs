using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Localization.Strings.Configurator;

namespace Configurator.TabAutomation.TabScenario
{
    /// <summary>
    /// Проверяет настройки сработки событий или проверки условий.
    /// </summary>
    internal class ScenarioActionValidator
    {
        private readonly CommonConfig _config;
        private readonly SecChannel _secChannel;
        /// <summary>
        /// The last warnings set by SetWarningMessage. The public checks copy them into their out
        /// parameters.
        /// </summary>
        private string _warningForCondition;
        private string _warningForAction;

        /// <summary>
        /// Инициализирует экземпляр объекта <see cref="ScenarioActionValidator"/>.
        /// </summary>
        /// <param name="config">Глобальные настройки системы безопасности.</param>
        /// <param name="secChannel">Настройки, которые описывают контролируемое устройство.</param>
        public ScenarioActionValidator(CommonConfig config, SecChannel secChannel)
        {
            _config = config;
            _secChannel = secChannel;
        }

        /// <summary>
        /// Проверяет необходимость отображения MessageBox для конкретного события.
        /// </summary>
        /// <param name="eventId">ID события, которое необходимо проверить на необходимость отображения MessageBox.</param>
        /// <param name="warningForAction">Сообщение, которое необходимо отобразить в MessageBox для события.</param>
        /// <returns>Возвращает TRUE, если необходимо отобразить MessageBox.</returns>
        public bool NeedToShowMessageEvent(Guid eventId, out string warningForAction)
        {
            warningForAction = string.Empty;
            // Only this event id gets a warning. Every other event returns false with an empty
            // message.
            if (eventId != new Guid("0ED0D3D9-69F3-424F-B364-410BAC21D0BC"))
            {
                return false;
            }

            SetWarningMessage(ModuleWarningState.FaceRecognitionMustBeEnabledForTemperatureDetection);
            warningForAction = _warningForAction;
            return true;
        }

        /// <summary>
        /// Проверяет корректность настроек устройства.
        /// </summary>
        /// <param name="analystId">ID проверяемого аналитика.</param>
        /// <param name="warningForCondition">Сообщение, которое необходимо отобразить, если условия создания Сценария не выполнены.</param>
        /// <param name="warningForAction">Сообщение, которое необходимо отобразить, если событие сработало, но не будет полместью работоспособно.</param>
        /// <returns>
        /// Возвращает FALSE, если необходимо отобразить MessageBox с сообщением.
        /// Возвращает TRUE, если аналитик активирован и настроен верно.
        /// </returns>
        public bool IsSettingsForSecChannelCorrect(Guid analystId, out string warningForCondition, out string warningForAction)
        {
            var result = true;

            // This id is checked against the channel's motion detector. Every other id is checked
            // as an analyst with zones.
            if (analystId == new Guid("62389AA2-1481-4278-BB15-AC4996BF4418"))
            {
                if (!_secChannel.IsMotionDetectorEnabled)
                {
                    SetWarningMessage(ModuleWarningState.MotionDetectorNotEnabled);
                    result = false;
                }
            }
            else
            {
                var zones = _config.GetVideoAnalystZones(_secChannel.Id, analystId);
                var generalZone = _config.GetVideoAnalystGeneralZones(_secChannel.Id, analystId);
                
                // Zones and general zones both count as configuration, so having either one is
                // enough.
                zones.AddRange(generalZone);

                var isAnalystActive = _secChannel.IsAttachedAnalyst(analystId);
                var isAnalystConfigure = zones.Any();
                
                // "Not enabled" takes priority, so "not configured" is reported only for an
                // attached analyst.
                if (!isAnalystActive)
                {
                    SetWarningMessage(ModuleWarningState.AnalystNotEnabled);
                    result = false;
                }
                else if (!isAnalystConfigure)
                {
                    SetWarningMessage(ModuleWarningState.AnalystNotConfigured);
                    result = false;
                }
            }  

            // On success, these return whatever warnings the validator stored last.
            warningForCondition = _warningForCondition;
            warningForAction = _warningForAction;
            return result;
        }

        /// <summary>
        /// Проверяет корректность настроек устройства.
        /// </summary>
        /// <param name="secObjectId">ID объекта, определяющий что проверка выполняется в настройках секции.</param>
        ///<param name="analystId">ID проверяемого аналитика.</param>
        /// <param name="warningForCondition">Сообщение, которое необходимо отобразить, если условия создания Сценария не выполнены.</param>
        /// <param name="warningForAction">Сообщение, которое необходимо отобразить, если событие сработало, но не будет полместью работоспособно.</param>
        /// <returns>
        /// Возвращает FALSE, если необходимо отобразить MessageBox с сообщением.
        /// Возвращает TRUE, если аналитик активирован и настроен верно.
        /// </returns>
        public bool IsSettingsForSecObjectCorrect(Guid secObjectId, Guid analystId, out string warningForCondition, out string warningForAction)
        {
            bool result;
            if (analystId == new Guid("62389AA2-1481-4278-BB15-AC4996BF4418"))
            {
                result = IsMotionDetectorConfiguredForSecObject(secObjectId);
            }
            else
            {
                result = IsAnalystConfiguredForSecObject(secObjectId, analystId);
            }

            warningForCondition = _warningForCondition;
            warningForAction = _warningForAction;

            return result;
        }

        /// <summary>
        /// Высталяет сообщение, которое необходимо отобразить в зависимости от типа события.
        /// </summary>
        /// <param name="state">Тип события конфигурирования.</param>
        private void SetWarningMessage(ModuleWarningState state)
        {
            // Both messages are cleared first, so a state with only one message leaves the other
            // empty.
            _warningForCondition = string.Empty;
            _warningForAction = string.Empty;
            switch (state)
            {
                case ModuleWarningState.AnalystNotEnabled:
                    _warningForCondition = ScenarioControl.AnalystIsNotEnabledForSecCannel;
                    _warningForAction = ScenarioControl.NeedToEnableAnalyst;
                    return;
                case ModuleWarningState.AnalystNotConfigured:
                    _warningForCondition = ScenarioControl.AnalystIsNotConfiguratedForSecCannel;
                    _warningForAction = ScenarioControl.NeedToConfigurateAnalyst;
                    return;
                case ModuleWarningState.MotionDetectorNotEnabled:
                    _warningForCondition = ScenarioControl.MotionDetectorIsNotEnabledForSecCannel;
                    _warningForAction = ScenarioControl.NeedToEnableMotionDetector;
                    return;
                case ModuleWarningState.AnalystNotEnabledForSecObject:
                    _warningForCondition = ScenarioControl.AnalystIsNotEnabledForSecObject;
                    _warningForAction = ScenarioControl.NeedToEnableAnalyst;
                    return;
                case ModuleWarningState.AnalystNotConfiguredForSecObject:
                    _warningForCondition = ScenarioControl.AnalystIsNotConfiguratedForSecObject;
                    _warningForAction = ScenarioControl.NeedToConfigurateAnalyst;
                    return;
                case ModuleWarningState.MotionDetectorNotEnabledForSecObject:
                    _warningForCondition = ScenarioControl.MotionDetectorIsNotEnabledForSecObject;
                    _warningForAction = ScenarioControl.NeedToEnableMotionDetector;
                    return;
                // This state sets only the action message, so the condition message stays empty.
                case ModuleWarningState.FaceRecognitionMustBeEnabledForTemperatureDetection:
                    _warningForAction = ScenarioControl.FaceRecognitionMustBeEnabledForTemperatureDetection;
                    return;
            }
        }

        /// <summary>
        /// Проверяет активирован ли детектор движения для привязанного канала видеокамеры к объекту.
        /// </summary>
        /// <param name="secObjectId">ID объекта.</param>
        /// <returns>Возвращает FALSE, если необходимо отобразить MessageBox с сообщением.</returns>
        private bool IsMotionDetectorConfiguredForSecObject(Guid secObjectId)
        {
            // Passes when at least one channel of the object has motion detection enabled.
            var isMotionDetectorEnabled = _config.ChannelsConfig.GetSecObject(secObjectId).GetAllChannels().Where(channel => channel.IsMotionDetectorEnabled).ToList();
            if (isMotionDetectorEnabled.Count != 0)
            {
                return  true;
            }

            SetWarningMessage(ModuleWarningState.MotionDetectorNotEnabledForSecObject);
            return false;
        }

        /// <summary>
        /// Проверяет настроен ли аналитик для привязанного канала видеокамеры к объекту.
        /// </summary>
        /// <param name="secObjectId">ID объекта.</param>
        /// <param name="analystId">ID аналитика.</param>
        /// <returns>Возвращает FALSE, если необходимо отобразить MessageBox с сообщением.</returns>
        private bool IsAnalystConfiguredForSecObject(Guid secObjectId, Guid analystId)
        {
            // The analyst must be attached to at least one channel of the object.
            var channels = _config.ChannelsConfig.GetSecObject(secObjectId).GetAllChannels().Where(channel => channel.IsAttachedAnalyst(analystId)).ToList();
            if (channels.Count == 0)
            {
                SetWarningMessage(ModuleWarningState.AnalystNotEnabledForSecObject);
                return false;
            }

            var isAnalystConfigured = true;
            // Every attached channel must have zones. The loop stops at the first channel without
            // any.
            foreach (var channel in channels)
            {
                var zones = _config.GetVideoAnalystZones(channel.Id, analystId);
                var generalZone = _config.GetVideoAnalystGeneralZones(channel.Id, analystId);
                zones.AddRange(generalZone);
                
                isAnalystConfigured = zones.Any();
                if (!isAnalystConfigured)
                {
                    break;
                }
            }

            if (isAnalystConfigured)
            {
                return  true;
            }

            SetWarningMessage(ModuleWarningState.AnalystNotConfiguredForSecObject);
            return false;
        }
    }    
}
