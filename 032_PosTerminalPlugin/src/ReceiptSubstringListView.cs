/*
 * Code-behind for the substring list view; it only loads its markup.
 */
using System.Windows.Controls;

partial class ReceiptSubstringListView
{
    public ReceiptSubstringListView()
    {
        InitializeComponent();    
    }
}
