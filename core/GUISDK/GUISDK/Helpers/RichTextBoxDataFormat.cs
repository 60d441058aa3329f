namespace GUISDK.Helpers
{
    /// <summary>The form rich text is given in.</summary>
    public enum RichTextBoxDataFormat
    {
        Xaml,
        Markdown
    }
}
