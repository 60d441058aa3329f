/*
 * Gathers validation for the brand, model and device type choices. Two StringValidator instances
 * and one DeviceTypeValidator are fed through the Update*ValidationObject methods. Each one
 * reports back through its ValidationStatusChanged event. The matching handler stores the result
 * in a notifying property and then raises ValidationResultChanged, so listeners can re-read
 * GetValidationResults. Dispose detaches the three handlers that the constructor attached.
 */
using System;
using System.Collections.Generic;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.Connection;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Логика взаимодействия со страницей выбора бренда и модели
    /// </summary>
    class BrandAndModelValidator : BaseViewModel, IDisposable, IValidationResultProvider
    {
        /// <summary>
        /// Event, возникающий при изменении состояния результата валидации
        /// </summary>
        public event Action ValidationResultChanged;

        /// <summary>
        /// Результат валидации выбранного бренда
        /// </summary>
        public ValidationResult BrandValidationResult
        {
            // The value is stored by BaseViewModel under this property's name. Setting it sends
            // the change notification the view binds to.
            get { return NotifyPropertyGet(() => BrandValidationResult); }
            set { NotifyPropertySet(() => BrandValidationResult, value); }
        }

        /// <summary>
        /// Результат валидации выбранной модели
        /// </summary>
        public ValidationResult ModelValidationResult
        {
            get { return NotifyPropertyGet(() => ModelValidationResult); }
            set { NotifyPropertySet(() => ModelValidationResult, value); }
        }

        /// <summary>
        /// Результат валидации выбранного типа устройства
        /// </summary>
        public ValidationResult TypeValidationResult
        {
            get { return NotifyPropertyGet(() => TypeValidationResult); }
            set { NotifyPropertySet(() => TypeValidationResult, value); }
        }

        /// <summary>
        /// The result is stored before the event is raised, so a subscriber that calls
        /// GetValidationResults from the event already sees the new brand result.
        /// </summary>
        private void OnBrandValidationStatusChanged(ValidationResult result)
        {
            BrandValidationResult = result;
            // Checked for null because the event may have no subscribers, and invoking a null
            // delegate would throw.
            if (ValidationResultChanged != null)
                ValidationResultChanged();
        }

        private void OnModelValidationStatusChanged(ValidationResult result)
        {
            ModelValidationResult = result;
            if (ValidationResultChanged != null)
                ValidationResultChanged();
        }

        private void OnTypeValidationStatusChanged(ValidationResult result)
        {
            TypeValidationResult = result;
            if (ValidationResultChanged != null)
                ValidationResultChanged();
        }

        /// <summary>
        /// Провайдер результата валидации
        /// </summary>
        public List<ValidationResult> GetValidationResults()
        {
            // Order is model, brand, type, which differs from the declaration order. The list
            // holds whatever each property holds at call time.
            return new List<ValidationResult> { ModelValidationResult, BrandValidationResult, TypeValidationResult };
        }

        /// <summary>
        /// Обновляет объект, валидирующий выбранный бренд
        /// </summary>
        public void UpdateBrandValidationObject(string updatedObject)
        {
            // Only hands the value to the validator. Any result comes back asynchronously through
            // OnBrandValidationStatusChanged, not as a return value.
            _brandValidator.UpdateValidationObject(updatedObject);
        }

        /// <summary>
        /// Обновляет объект, валидирующий выбранную модель
        /// </summary>
        public void UpdateModelValidationObject(string updatedObject)
        {
            _modelValidator.UpdateValidationObject(updatedObject);
        }

        /// <summary>
        /// Обновляет объект, валидирующий выбранный тип устройства
        /// </summary>
        public void UpdateTypeValidationObject(ComboboxDeviceItem updatedObject)
        {
            // Takes the combobox item rather than a string, because type validation runs on
            // DeviceTypeValidator and not on a StringValidator.
            _typeValidator.UpdateValidationObject(updatedObject);
        }

        /// <summary>
        /// Only unsubscribes. After this, validator updates no longer reach the result properties
        /// or ValidationResultChanged.
        /// </summary>
        public void Dispose()
        {
            _typeValidator.ValidationStatusChanged -= OnTypeValidationStatusChanged;
            _brandValidator.ValidationStatusChanged -= OnBrandValidationStatusChanged;
            _modelValidator.ValidationStatusChanged -= OnModelValidationStatusChanged;
        }

        /// <summary>
        /// Each validator is subscribed right after it is created. The two string validators get
        /// the localized "not selected" message for model and brand.
        /// </summary>
        public BrandAndModelValidator()
        {
            _modelValidator = new StringValidator(Localization.Strings.Configurator.ChannelSettingsEditor.ModelNotSelected);
            _modelValidator.ValidationStatusChanged += OnModelValidationStatusChanged;

            _typeValidator = new DeviceTypeValidator();
            _typeValidator.ValidationStatusChanged += OnTypeValidationStatusChanged;

            _brandValidator = new StringValidator(Localization.Strings.Configurator.ChannelSettingsEditor.BrandNotSelected);
            _brandValidator.ValidationStatusChanged += OnBrandValidationStatusChanged;
        }

        /// <summary>
        /// Created once in the constructor and readonly, so Dispose always detaches from the same
        /// instances.
        /// </summary>
        private readonly StringValidator _brandValidator;
        private readonly StringValidator _modelValidator;
        private readonly DeviceTypeValidator _typeValidator;
    }
}
