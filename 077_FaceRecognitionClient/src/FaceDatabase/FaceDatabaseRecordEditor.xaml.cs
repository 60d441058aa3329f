/*
 * Code-behind for the record editor control. It sets a Focused flag when a text box gains focus,
 * refreshes the group check-box combo text when editing opens, and moves focus to the last-name
 * box whenever the bound record view model raises RecordConfirmed.
 */
using System.Windows;
using System.Windows.Controls;
using FaceRecognition.Client.Common;
using FaceRecognition.Common;
using GUISDK;

namespace FaceRecognition.Client.FaceDatabase
{
    internal partial class FaceDatabaseRecordEditor
    {
        /// <summary>
        /// Defaults to false, and this code only ever sets it to true.
        /// </summary>
        public static readonly DependencyProperty FocusedProperty = DependencyProperty.Register(
            "Focused", typeof (bool), typeof (FaceDatabaseRecordEditor), new PropertyMetadata(false));

        public FaceDatabaseRecordEditor()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        public bool Focused
        {
            get { return (bool) GetValue(FocusedProperty); }
            set { SetValue(FocusedProperty, value); }
        }

        public void OnEditingOpened()
        {
            ComboBoxWithCheckBoxes.SetText();
        }

        private void TextBoxOnGotFocus(object sender, RoutedEventArgs e)
        {
            Focused = true;
        }

        /// <summary>
        /// Moves the RecordConfirmed subscription from the old record to the new one, so only the
        /// record currently bound can move focus; a context that is not a record leaves no
        /// subscription.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldFaceDatabaseRecordVm = e.OldValue as FaceDatabaseRecordVm;
            if (oldFaceDatabaseRecordVm != null)
                oldFaceDatabaseRecordVm.RecordConfirmed -= FocusLastName;

            var faceDatabaseRecordVm = DataContext as FaceDatabaseRecordVm;
            if (faceDatabaseRecordVm == null)
                return;

            faceDatabaseRecordVm.RecordConfirmed += FocusLastName;
        }

        private void FocusLastName()
        {
            // Does nothing when no inner text box is found.
            LastName.GetTextBox()?.Focus();
        }
    }
}
