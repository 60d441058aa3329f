/*
 * Lets the user pick countries and, within each country, numbered templates, and converts between
 * that on-screen state and AutoVPRSCountry lists. The constructor keeps the previously checked
 * countries. UpdateCountriesFromParser then builds one CountryWithTemplates per parser country,
 * seeds their selection from the checked list and from the passed selection, sorts them and
 * validates them. GetCheckedCountriesWithTemplates reads the selection back, and Copy rebuilds a
 * fresh instance from it. Validity is recomputed whenever a country reports a validity change, and
 * it gates the OK button.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AutoVPRSPlugin;
using GUISDK.GuiEngine;
using Localization.Strings;
using PlateRecognition.Common.Extensions;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor
{
    [ViewAttribute(typeof(TemplatesSettingsEditor))]
    class TemplatesSettingsVm : ViewModelWithOkCancelOptions
    {
        private IReadOnlyList<VitCountry> _countries;
        private readonly List<AutoVPRSCountry> _checkedCountries;

        public TemplatesSettingsVm(List<AutoVPRSCountry> checkedCountries)
            : base(Strings.AutoVPRSPlugin.WindowPluginSettings.Country, "")
        {
            CountriesWithTemplates = new ObservableCollection<CountryWithTemplates>();
            // A null argument becomes an empty list, so the lookups in AddCountriesAndTemplates
            // always have a list to search.
            _checkedCountries = checkedCountries?.CloneObject() ?? new List<AutoVPRSCountry>();
        }

        public ObservableCollection<CountryWithTemplates> CountriesWithTemplates
        {
            get { return NotifyPropertyGet(() => CountriesWithTemplates); }
            set { NotifyPropertySet(() => CountriesWithTemplates, value); }
        }

        public ObservableCollection<AutoTemplate> Templates
        {
            get { return NotifyPropertyGet(() => Templates); }
            set { NotifyPropertySet(() => Templates, value); }
        }

        public CountryWithTemplates SelectedCountry
        {
            get { return NotifyPropertyGet(() => SelectedCountry); }
            set
            {
                NotifyPropertySet(() => SelectedCountry, value);

                // On null, Templates and SelectedTemplate keep whatever the previous country set.
                if (value == null)
                {
                    return;
                }

                // Switching country swaps the bound template list and preselects its first
                // template, or null if the country has none.
                Templates = SelectedCountry.AutoTemplates;
                SelectedTemplate = Templates.FirstOrDefault();
            }
        }

        public AutoTemplate SelectedTemplate
        {
            get { return NotifyPropertyGet(() => SelectedTemplate); }
            set { NotifyPropertySet(() => SelectedTemplate, value); }
        }

        public TemplatesSettingsVm Copy()
        {
            // The copy is seeded from the current selection, which serves both as its checked list
            // and as the selection applied after loading, plus a clone of the parser country list
            // stored by UpdateCountriesFromParser.
            var checkedCountriesWithTemplates = GetCheckedCountriesWithTemplates();
            var templatesSettingsVm = new TemplatesSettingsVm(checkedCountriesWithTemplates);
            templatesSettingsVm.UpdateCountriesFromParser(_countries.CloneObject(), checkedCountriesWithTemplates);
            return templatesSettingsVm;
        }

        public void UpdateCountriesFromParser(IReadOnlyList<VitCountry> countries, List<AutoVPRSCountry> selectedCountries)
        {
            _countries = countries;
            // AddCountriesAndTemplates appends to CountriesWithTemplates without clearing it
            // first.
            AddCountriesAndTemplates();
            SelectedCountry = CountriesWithTemplates.FirstOrDefault();

            foreach (CountryWithTemplates countryWithTemplates in CountriesWithTemplates)
            {
                // This is an exact, case-sensitive DllName match; countries with no match keep the
                // selection set in AddCountriesAndTemplates.
                AutoVPRSCountry autoVprsCountry = selectedCountries.FirstOrDefault(c => c.DllName == countryWithTemplates.Country.DllName);

                if (autoVprsCountry == null)
                {
                    continue;
                }

                countryWithTemplates.IsSelected = true;

                foreach (var template in countryWithTemplates.AutoTemplates)
                {
                    // SetIsSelected avoids raising TemplateCheckedChanged for each template;
                    // validity is recomputed once, after the loop, instead.
                    template.SetIsSelected(autoVprsCountry.AutoTemplates.Exists(templateNumber => templateNumber == template.TemplateNumber));
                }
            }

            ValidateCountriesTemplates();
        }

        public List<AutoVPRSCountry> GetCheckedCountriesWithTemplates()
        {
            List<AutoVPRSCountry> countriesWithTemplates = new List<AutoVPRSCountry>();

            // A selected country with no selected templates still appears, with an empty
            // AutoTemplates list; the order follows the sorted collection.
            foreach (CountryWithTemplates country in CountriesWithTemplates.Where(country => country.IsSelected))
            {
                AutoVPRSCountry currentCountry = new AutoVPRSCountry
                {
                    DllName = country.Country.DllName,
                    FeatureId = country.Country.FeatureId,
                    AutoTemplates = new List<int>()
                };

                foreach (AutoTemplate template in country.AutoTemplates.Where(template => template.IsSelected))
                {
                    currentCountry.AutoTemplates.Add(template.TemplateNumber);
                }

                countriesWithTemplates.Add(currentCountry);
            }

            return countriesWithTemplates;
        }

        protected override bool CanProcessOk(object o)
        {
            return AreAllPropertiesValid;
        }

        private void ValidateCountriesTemplates()
        {
            // Every selected country needs at least one selected template, and with no country
            // selected the check passes. Example: a selected country whose templates are all
            // unchecked marks the collection invalid, which disables OK through CanProcessOk.
            bool valid = CountriesWithTemplates.Where(c => c.IsSelected).All(country => country.AutoTemplates.Any(template => template.IsSelected));

            if (valid)
            {
                MarkPropertyValid(() => CountriesWithTemplates);
            }
            else
            {
                MarkPropertyInvalid(() => CountriesWithTemplates, Localization.Strings.Plugins.HardHatDetection.AlertsCountHint);
            }
        }

        private void AddCountriesAndTemplates()
        {
            foreach (var parserCountry in _countries)
            {
                var needAddHeadCountryName = !string.IsNullOrEmpty(parserCountry.CountryHeadName);
                // This check keeps the prefix from being added twice when a country name already
                // carries it: head X and name Y become "(X) Y" once and then stay that way.
                var alreadyContainsHeadCountryName = parserCountry.CountryName.Contains($"({parserCountry.CountryHeadName})");

                if (needAddHeadCountryName && !alreadyContainsHeadCountryName)
                {
                    // This renames the parser's VitCountry object itself, so sorting by
                    // CountryName groups countries under their head name.
                    parserCountry.CountryName = $"({parserCountry.CountryHeadName}) " + parserCountry.CountryName;
                }

                var countryWithTemplates = new CountryWithTemplates(parserCountry);

                foreach (var autoTemplate in countryWithTemplates.AutoTemplates)
                {
                    // Case-insensitive DllName lookup in the checked list; a country absent from
                    // that list leaves all its templates unchecked.
                    var isSelected = _checkedCountries.FirstOrDefault(c => c.DllName.ToLowerInvariant().Equals(parserCountry.DllName.ToLowerInvariant(), StringComparison.InvariantCulture))?.AutoTemplates.Contains(autoTemplate.TemplateNumber) ?? false;
                    autoTemplate.SetIsSelected(isSelected);
                }

                // Country selection uses an exact, case-sensitive DllName match, unlike the
                // template lookup above.
                countryWithTemplates.IsSelected = _checkedCountries.Select(c => c.DllName).Contains(parserCountry.DllName);
                // Any validity change of a single country re-runs the cross-country template
                // check.
                countryWithTemplates.AreAllPropertiesValidChanged += ValidateCountriesTemplates;

                CountriesWithTemplates.Add(countryWithTemplates);
            }

            SortCountriesByName();
        }

        private void SortCountriesByName()
        {
            List<CountryWithTemplates> sorted = CountriesWithTemplates.ToList();

            sorted = sorted.OrderBy(x => x.Country.CountryName).ToList();

            // Reorders in place with Move, so the same collection instance is kept. The last
            // element needs no move, because once the first Count-1 elements are placed it is
            // already last. Example: [C,A,B] becomes [A,C,B] at i=0 and [A,B,C] at i=1.
            for (int i = 0; i < sorted.Count - 1; i++)
            {
                CountriesWithTemplates.Move(CountriesWithTemplates.IndexOf(sorted[i]), i);
            }
        }
    }
}
