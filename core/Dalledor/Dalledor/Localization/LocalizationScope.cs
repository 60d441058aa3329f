namespace Dalledor.Localization
{
    /// <summary>The prefix of a group of string ids: <c>scope + "Name"</c> gives "Scope.Name".</summary>
    public sealed class LocalizationScope
    {
        public LocalizationScope(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static string operator +(LocalizationScope scope, string stringId) => scope.Name + "." + stringId;

        public override string ToString() => Name;
    }
}
