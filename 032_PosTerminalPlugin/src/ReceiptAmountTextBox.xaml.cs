/*
 * Restricts an inner TextBox to a money amount: digits and one dot, no spaces, at most two digits
 * after the dot, and no further input once the bound Text holds 13 characters. The preview
 * handlers filter keystrokes before they land, while OnTextChanged trims any longer fraction that
 * still arrives and turns empty text into null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

internal partial class ReceiptAmountTextBox : UserControl
{
    public static readonly DependencyProperty ReceiptAmountHelpTextProp =
        DependencyProperty.Register("ReceiptAmountHelpText", typeof(string), typeof(ReceiptAmountTextBox),
            new PropertyMetadata(""));

    public static readonly DependencyProperty TextProp =
        DependencyProperty.Register("Text", typeof(string), typeof(ReceiptAmountTextBox), new PropertyMetadata(""));

    public ReceiptAmountTextBox()
    {
        InitializeComponent();
        TextBox.TextChanged += OnTextChanged;
        TextBox.PreviewTextInput += OnPreviewTextInput;
        TextBox.PreviewKeyDown += OnPreviewKeyDown;
    }

    public string ReceiptAmountHelpText
    {
        get { return (string) GetValue(ReceiptAmountHelpTextProp); }
        set { SetValue(ReceiptAmountHelpTextProp, value); }
    }

    public string Text
    {
        get { return (string) GetValue(TextProp); }
        set { SetValue(TextProp, value); }
    }

    #region Handlers

    /// <summary>
    /// Space is cancelled at key level, before any text composition reaches the other filter.
    /// </summary>
    private void OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Space)
        {
            e.Handled = true;
            return;
        }

        base.OnPreviewKeyDown(e);
    }

    private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        try
        {
            base.OnPreviewTextInput(e);

            // Control-key compositions carry no printable text and are let through untouched.
            if (string.IsNullOrEmpty(e.Text) && !string.IsNullOrEmpty(e.ControlText))
            {
                return;
            }

            var symbol = Convert.ToChar(e.Text);
            bool isDecimalOrNumber = char.IsDigit(symbol) || symbol == '.';
            bool isDotAlreadyExists = symbol == '.' && Text.Contains(".");
            bool isCorrectPosition = IsCorrectInputTextPosition(e);
            // Text.Length > 12 blocks input once Text holds 13 characters, for example
            // 1234567890.12.
            if (!isDecimalOrNumber || isDotAlreadyExists || Text.Length > 12 || !isCorrectPosition)
            {
                e.Handled = true;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Checks the caret against the dot in the inner box: with text 12.50 (dot at 2), a caret at 5
    /// is past dot+2 and fails, a caret at 3 fails because two fraction digits already exist, and a
    /// caret at 1 still passes so integer digits can be added.
    /// </summary>
    private static bool IsCorrectInputTextPosition(TextCompositionEventArgs e)
    {
        if (!(e.OriginalSource is TextBox originalSource))
        {
            return false;
        }

        var selectedIndex = originalSource.SelectionStart;
        var indexOfDot = originalSource.Text.IndexOf('.');
        if (indexOfDot == -1)
        {
            return true; //если еще нет разделителя и просто вводятся цифры
        }

        if (selectedIndex > indexOfDot + 2)
        {
            return false; //если вводится третий знак после разделителя
        }

        if (originalSource.Text.Length - indexOfDot - 1 == 2 && selectedIndex > indexOfDot)
        {
            return false; //если в тексте уже два знака после разделителя
        }

        return true;
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        try
        {
            // Empty text is stored as null rather than as an empty string.
            if (string.IsNullOrEmpty(Text))
            {
                SetValue(TextProp, null);
            }

            //сокращаю количество знаков после запятой до двух
            if (string.IsNullOrEmpty(Text) || !Text.Contains("."))
            {
                return;
            }

            var index = Text.IndexOf(".", StringComparison.OrdinalIgnoreCase);
            var symbolsQuantity = Text.Length - index - 1;

            if (symbolsQuantity == 0)
            {
                return;
            }

            // For example, 3.14159 has its dot at 1 and five fraction digits, so it is cut to
            // Substring(0, 4), giving 3.14.
            if (symbolsQuantity > 2)
            {
                Text = Text.Substring(0, index + 3);
            }
            else
            {
                Text = Text.Substring(0, index + symbolsQuantity + 1);
            }
        }
        catch (Exception)
        {
        }
    }

    #endregion
}
