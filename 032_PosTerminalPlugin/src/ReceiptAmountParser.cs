/*
 * Pulls a receipt's total out of its text by trying the configured prefixes in order, returning
 * the first one that yields a number, or 0 if none does or anything throws. A prefix starting with
 * '%' is a regex whose named group "amount" is matched against the original text. Any other prefix
 * is found in the text with all whitespace stripped from both, and the digits and punctuation
 * after it are taken. Either candidate is cut to at most two decimals by SubstringToDigits and
 * then read with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

static class ReceiptAmountParser
{
    public static double ParseAmount(IEnumerable<string> prefixes, string receiptContent)
    {
        try
        {
            var receiptContentWitoutWhitespace = Regex.Replace(receiptContent, @"\s+", string.Empty);

            foreach (var prefix in prefixes)
            {
                if (string.IsNullOrEmpty(prefix))
                    continue;

                string sSubstring;
                if (prefix[0] == '%') // this is a Regex
                    sSubstring = ParseAmountString(prefix, receiptContent);
                else
                {
                    // A missing prefix moves on to the next prefix, and so does a found prefix
                    // whose candidate fails TryParse below.
                    if (!TryParseSubstring(receiptContentWitoutWhitespace, prefix, out sSubstring))
                        continue;
                }

                double amount;
                if (double.TryParse(SubstringToDigits(sSubstring), NumberStyles.Any, CultureInfo.InvariantCulture, out amount))
                    return amount;
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.Write(ex, "Receipt amount parsing error.");
        }
        return 0;
    }

    static string ParseAmountString(string prefix, string receiptContent)
    {
        var regex = prefix.Remove(0, 1);
        var match = Regex.Match(receiptContent, regex, RegexOptions.IgnoreCase);
        // A regex that does not match, or has no "amount" group, gives an empty value that fails
        // TryParse, so the next prefix is tried. Commas become dots, so "12,50" is read as 12.50.
        return match.Groups["amount"].Value.Replace(",", ".");
    }

    static bool TryParseSubstring(string receiptContentWitoutWhitespace, string prefix, out string substring)
    {
        substring = string.Empty;
        var trimmedPrefix = Regex.Replace(prefix, @"\s+", string.Empty);
        // LastIndexOf takes the final occurrence, so for the prefix "TOTAL" and the text "TOTAL 5
        // ... TOTAL 12,50" the amount comes from the second one.
        var prefixStartIndex = receiptContentWitoutWhitespace.LastIndexOf(trimmedPrefix, StringComparison.InvariantCulture);
        if (prefixStartIndex == -1)
            return false;

        // For "TOTAL:12,50RUB" the non-digits "TOTAL:" are skipped, "12,50" is taken because a
        // comma counts as punctuation, and the run stops at 'R', which gives "12.50".
        var substringAllowedOnlyDigitChars = receiptContentWitoutWhitespace.Remove(0, prefixStartIndex)
            .SkipWhile(x => !char.IsDigit(x))
            .TakeWhile(x => char.IsDigit(x) || char.IsPunctuation(x))
            .ToArray();
        substring = new string(substringAllowedOnlyDigitChars).Replace(",", ".");
        return true;
    }

    static string SubstringToDigits(string substring)
    {
        // Keeps at most two digits after the first dot: "12.345" gives "12.34", "12.5x" and "12.5"
        // give "12.5", "12.x" gives "12".
        var indexOfCharForSplitting = substring.IndexOf('.');
        if (indexOfCharForSplitting == -1)
            return Regex.Match(substring, @"\d+").Value;

        string result;
        if (indexOfCharForSplitting + 1 < substring.Length && !char.IsDigit(substring[indexOfCharForSplitting + 1]))
            result = substring.Substring(0, indexOfCharForSplitting);
        else if (indexOfCharForSplitting + 2 < substring.Length && !char.IsDigit(substring[indexOfCharForSplitting + 2]))
            result = substring.Substring(0, indexOfCharForSplitting + 2);
        else if (indexOfCharForSplitting + 2 < substring.Length && char.IsDigit(substring[indexOfCharForSplitting + 2]))
            result = substring.Substring(0, indexOfCharForSplitting + 3);
        else
            result = substring.Substring(0, Math.Min(indexOfCharForSplitting + 2, substring.Length));
        return result;
    }
}
