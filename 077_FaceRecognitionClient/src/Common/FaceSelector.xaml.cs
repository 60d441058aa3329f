/*
 * Code-behind of the FaceSelector control; its constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using Rectangle = System.Drawing.Rectangle;

namespace FaceRecognition.Client.Common
{
    internal partial class FaceSelector
    {
        public FaceSelector()
        {
            InitializeComponent();
        }
    }
}
