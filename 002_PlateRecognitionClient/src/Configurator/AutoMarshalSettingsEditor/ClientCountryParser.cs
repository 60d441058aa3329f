/*
 * Read-only lookup over a map from country to its stencils, keyed by string within each country,
 * exposing the country list and one country's stencils.
 */
using System.Collections.Generic;
using System.Linq;
using PlateRecognition.Common.CountryParsing;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
	internal class ClientCountryParser
	{
		private readonly Dictionary<Country, Dictionary<string, Stencil>> _availableCountries;

		public ClientCountryParser(Dictionary<Country, Dictionary<string, Stencil>> availableCountries)
		{
			_availableCountries = availableCountries;
		}

		/// <summary>
		/// Each access builds a new list in dictionary enumeration order.
		/// </summary>
		public List<Country> GetAllCountries => _availableCountries.Keys.ToList();

		public List<Stencil> GetTemplatesForCountry(Country country)
		{
			// An unknown country yields an empty list instead of throwing.
			if (!_availableCountries.TryGetValue(country, out Dictionary<string, Stencil> templatesForCountry))
				return new List<Stencil>();
			return templatesForCountry.Values.ToList();
		}
	}
}
