/*
 * Code-behind for a window whose constructor only builds the component tree defined in its markup.
 */
using GUISDK.Styles;

namespace FaceRecognition.Client.FaceDatabase
{
    public partial class FaceDataBaseRecordWindow
    {
        public FaceDataBaseRecordWindow()
        {
            InitializeComponent();
        }
    }
}
