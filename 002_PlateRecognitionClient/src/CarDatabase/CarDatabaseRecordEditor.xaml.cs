/*
 * Code-behind for the record editor control; it only loads the component defined in XAML.
 */
namespace PlateRecognition.Client.CarDatabase
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Логика взаимодействия для CarDatabaseRecordEditor.xaml
    /// </summary>
    internal partial class CarDatabaseRecordEditor : UserControl
    {
        public CarDatabaseRecordEditor()
        {
            InitializeComponent();
        }

        
    }
}
