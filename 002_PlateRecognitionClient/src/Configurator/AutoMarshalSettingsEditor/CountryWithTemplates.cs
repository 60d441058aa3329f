/*
 * Groups a country with its plate templates and keeps the country's checkbox consistent with the
 * template checkboxes. Checking any template selects the country, and deselecting the country
 * silently unchecks every template. A selected country with no checked template marks
 * AutoTemplates invalid.
 */
using GUISDK.Helpers;
using PlateRecognition.Common.CountryParsing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    internal class CountryWithTemplates : BaseViewModel
    {
        /// <summary>
        /// Initial selection is applied through SetIsSelected, so building the list raises no
        /// change events. Only the ids listed in countryTemplates start checked.
        /// </summary>
        public CountryWithTemplates(ClientCountryParser parser, Country country, List<string> countryTemplates)
        {
            AutoTemplates = new ObservableCollection<AutoTemplate>();
            Country = country;
            foreach (var stencil in parser.GetTemplatesForCountry(country))
            {
                var autoTemplate = new AutoTemplate(stencil);
                AutoTemplates.Add(autoTemplate);
                autoTemplate.SetIsSelected(countryTemplates.Contains(stencil.Id));
                autoTemplate.TemplateCheckedChanged += CheckCountryIfAnyTemplateChecked;
            }
        }

        public Country Country { get; }

        public ObservableCollection<AutoTemplate> AutoTemplates { get; set; }

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set
            {
                if (value == IsSelected) return;
                NotifyPropertySet(() => IsSelected, value);

                // Templates are cleared with SetIsSelected, so their change events do not call
                // back into CheckCountryIfAnyTemplateChecked while the country is being
                // deselected.
                if (!IsSelected)
                {
                    UncheckAllTemplates();
                }
                ValidateCountry();
            }
        }

        /// <summary>
        /// Called when the user toggles a template. Checking one on an unselected country selects
        /// the country, and that setter then validates. Any other case only re-validates, so
        /// unchecking the last template leaves the country selected but invalid.
        /// </summary>
        private void CheckCountryIfAnyTemplateChecked()
        {
            if (!IsSelected && IsAnyTemplateChecked())
            {
                IsSelected = true;
            }
            else
            {
                ValidateCountry();
            }
        }

        /// <summary>
        /// Invalid only when the country is selected and none of its templates are checked; an
        /// unselected country is always valid.
        /// </summary>
        private void ValidateCountry()
        {
            if (IsSelected && !IsAnyTemplateChecked())
            {
                MarkPropertyInvalid(() => AutoTemplates);
            }
            else
            {
                MarkPropertyValid(() => AutoTemplates);
            }
        }

        private bool IsAnyTemplateChecked()
        {
            return AutoTemplates.Any(template => template.IsSelected);
        }

        private void UncheckAllTemplates()
        {
            foreach (var template in AutoTemplates)
            {
                template.SetIsSelected(false);
            }
        }
    }
}
