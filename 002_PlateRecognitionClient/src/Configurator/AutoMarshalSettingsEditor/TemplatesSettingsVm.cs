/*
 * View model for choosing countries and, within each, its templates. Checked choices arrive as a
 * map from country id to template ids. UpdateCountriesFromParser must be called to build one row
 * per parser country, mark rows whose id is in that map as selected, and sort them by name.
 * GetCheckedCountriesWithTemplates turns the current rows back into the map, and the OK action
 * stays disabled until every selected country has at least one selected template.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GUISDK.GuiEngine;
using Localization.Strings.AutoVPRSPlugin;
using PlateRecognition.Common.Extensions;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
	[View(typeof(TemplatesSettingsEditor))]
	internal class TemplatesSettingsVm : ViewModelWithOkCancelOptions
	{
		#region Fields

		private readonly Dictionary<string, List<string>> _checkedCountries;
		private ClientCountryParser _clientCountryParser;

		#endregion

		public TemplatesSettingsVm(Dictionary<string, List<string>> checkedCountries)
			: base(WindowPluginSettings.Country, "")
		{
			CountriesWithTemplates = new ObservableCollection<CountryWithTemplates>();
			// A null input becomes an empty map, so every lookup below can run.
			_checkedCountries = checkedCountries?.CloneObject() ?? new Dictionary<string, List<string>>();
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
			// A non-null country swaps in its template list and selects the first template; null
			// leaves Templates unchanged.
			set
			{
				NotifyPropertySet(() => SelectedCountry, value);
				if (value == null)
					return;
				Templates = SelectedCountry.AutoTemplates;
				SelectedTemplate = Templates.FirstOrDefault();
			}
		}

		public AutoTemplate SelectedTemplate
		{
			get { return NotifyPropertyGet(() => SelectedTemplate); }
			set { NotifyPropertySet(() => SelectedTemplate, value); }
		}

		/// <summary>
		/// The copy is seeded from the current selection, not from the original input, and reuses
		/// the same parser.
		/// </summary>
		public TemplatesSettingsVm Copy()
		{
			var copy = new TemplatesSettingsVm(GetCheckedCountriesWithTemplates());
			copy.UpdateCountriesFromParser(_clientCountryParser);
			return copy;
		}

		/// <summary>
		/// Copy depends on the parser stored here.
		/// </summary>
		public void UpdateCountriesFromParser(ClientCountryParser clientCountryParser)
		{
			_clientCountryParser = clientCountryParser;
			AddCountriesAndTemplates();
			SelectedCountry = CountriesWithTemplates.FirstOrDefault();
		}

		public Dictionary<string, List<string>> GetCheckedCountriesWithTemplates()
		{
			var checkedCountries = new Dictionary<string, List<string>>();
			foreach (var country in CountriesWithTemplates.Where(c => c.IsSelected))
			{
				var checkedTemplates = country.AutoTemplates
					.Where(template => template.IsSelected)
					.Select(template => template.Id).ToList();
				// A selected country with no selected templates is still written, with an empty
				// list.
				checkedCountries[country.Country.Id] = checkedTemplates;
			}
			return checkedCountries;
		}

		protected override bool CanProcessOk(object o)
		{
			return AreAllPropertiesValid;
		}

		private void ValidateCountriesTemplates()
		{
			// When no country is selected, All returns true and the collection is marked valid.
			if (CountriesWithTemplates.Where(c => c.IsSelected)
				.All(country => country.AutoTemplates.Any(template => template.IsSelected)))
				MarkPropertyValid(() => CountriesWithTemplates);
			else
				MarkPropertyInvalid(() => CountriesWithTemplates);
		}

		private void AddCountriesAndTemplates()
		{
			foreach (var country in _clientCountryParser.GetAllCountries)
			{
				var templatesForCountry = _checkedCountries.ContainsKey(country.Id)
											? _checkedCountries[country.Id] : new List<string>();
				var countryWithTemplates = new CountryWithTemplates(_clientCountryParser, country, templatesForCountry) { IsSelected = _checkedCountries.ContainsKey(country.Id) };
				// Any row's validity change re-runs the check across all rows.
				countryWithTemplates.AreAllPropertiesValidChanged += ValidateCountriesTemplates;

				CountriesWithTemplates.Add(countryWithTemplates);
			}
			SortCountriesByName();
		}

		private void SortCountriesByName()
		{
			var countryList = CountriesWithTemplates.ToList();
			countryList = countryList.OrderBy(x => x.Country.Name).ToList();
			// Moves items in place so the bound collection stays the same instance. Each pass puts
			// the row that belongs at i into position i, and the last row then falls into place.
			// For rows [C, A, B]: i=0 moves A to give [A, C, B], and i=1 moves B to give [A, B,
			// C].
			for (int i = 0; i < countryList.Count - 1; i++)
				CountriesWithTemplates.Move(CountriesWithTemplates.IndexOf(countryList[i]), i);
		}
	}
}
