/*
 * Presents a VitCountry as a selectable item whose plate templates are decoded into images, and
 * keeps the country's selection and its template checks consistent. Checking any template selects
 * the country, and deselecting the country unchecks every template. A selected country with no
 * checked template marks AutoTemplates invalid.
 */
namespace PlateRecognition.Client.Configurator.VitSettingsEditor
{
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using AutoVPRSPlugin;
    using GUISDK.Helpers;

    internal class CountryWithTemplates : BaseViewModel
    {
        public CountryWithTemplates(VitCountry country)
        {
            AutoTemplates = new ObservableCollection<AutoTemplate>();
            Country = country;
            foreach (var autoTemplate in country.Templates)
            {
                // Image.FromStream throws if the bytes are not a readable image, which aborts
                // construction for the whole country.
                using (var ms = new MemoryStream(autoTemplate.TemplateImage))
                {
                    var bitmapImage = BitmapImageUtils.BitmapSourceFromBitmap((Bitmap)Image.FromStream(ms));
                    var item = new AutoTemplate
                                            {
                                                TemplateNumber = autoTemplate.TemplateNumber,
                                                TemplateImage = bitmapImage
                                            };
                    AutoTemplates.Add(item);
                    // Every template check change re-runs the country check, so checking a
                    // template can select its country.
                    item.TemplateCheckedChanged += CheckCountryIfAnyTemplateChecked;
                }
            }
            // This runs once after all templates are added, so the initial selection and validity
            // reflect the templates' starting check states.
            CheckCountryIfAnyTemplateChecked();
        }

        public VitCountry Country { get; }

        public ObservableCollection<AutoTemplate> AutoTemplates
        {
            get { return NotifyPropertyGet(() => AutoTemplates); }
            private set { NotifyPropertySet(() => AutoTemplates, value); }
        }

        public bool IsSelected
        {
            get { return NotifyPropertyGet(() => IsSelected); }
            set
            {
                // The early return skips unchecking and validation when the value has not changed.
                if (value == IsSelected)
                    return;

                NotifyPropertySet(() => IsSelected, value);
                // Deselecting a country clears all of its template checks, so no checked template
                // remains under an unselected country.
                if (IsSelected == false)
                    UncheckAllTemplates();
                ValidateCountry();
            }
        }

        private void CheckCountryIfAnyTemplateChecked()
        {
            // Example: the country is unselected and the user checks one template; IsSelected
            // becomes true, its setter runs ValidateCountry, and the return avoids validating a
            // second time.
            if (IsSelected == false && IsAnyTemplateChecked())
            {
                IsSelected = true;
                return;
            }

            ValidateCountry();
        }

        private void ValidateCountry()
        {
            // The only invalid state is selected with zero checked templates; an unselected
            // country is always valid.
            if (IsSelected && IsAnyTemplateChecked() == false)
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
                template.SetIsSelected(false);
        }
    }
}
