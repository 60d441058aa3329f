namespace Dalledor.Localization
{
    /// <summary>A text looked up by its id in the current locale when it is read.</summary>
    public sealed class LocalizedString
    {
        public LocalizedString(string stringId, string defaultText)
        {
            StringId = stringId;
            DefaultText = defaultText;
        }

        public string StringId { get; }

        public string DefaultText { get; }

        public override string ToString() => Locale.Current.GetString(StringId, DefaultText);
    }
}
