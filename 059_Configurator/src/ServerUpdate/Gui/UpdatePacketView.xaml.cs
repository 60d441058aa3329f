/*
 * User control exposing three dependency properties for showing an update upload. They hold the
 * uploaded version text, the progress text and the upload state, which default to empty strings
 * and NotStarted. The CLR properties only wrap GetValue and SetValue. WPF bindings and styles go
 * straight to the registered properties, so any logic added to a wrapper would be skipped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Gardalor.GUI;

namespace Configurator.ServerUpdate.Gui
{
    /// <summary>
    /// Логика взаимодействия для UpdatePacketView.xaml
    /// </summary>
    internal partial class UpdatePacketView
    {
        public UpdatePacketView()
        {
            InitializeComponent();
        }



        public String UploadedUpdateVersion
        {
            get { return (String)GetValue(UploadedUpdateVersionProperty); }
            set { SetValue(UploadedUpdateVersionProperty, value); }
        }

        public String UpdateUploadProgress
        {
            get { return (String)GetValue(UpdateUploadProgressProperty); }
            set { SetValue(UpdateUploadProgressProperty, value); }
        }

        public UpdateUploadStates UpdateUploadState
        {
            get { return (UpdateUploadStates)GetValue(UpdateUploadStateProperty); }
            set { SetValue(UpdateUploadStateProperty, value); }
        }



        /// <summary>
        /// The name registered for each property must match its CLR wrapper for XAML and bindings
        /// to resolve it.
        /// </summary>
        static readonly DependencyProperty UpdateUploadStateProperty =
            DependencyProperty.Register("UpdateUploadState", typeof(UpdateUploadStates), typeof(UpdatePacketView),
                new PropertyMetadata(UpdateUploadStates.NotStarted));

        static readonly DependencyProperty UploadedUpdateVersionProperty =
            DependencyProperty.Register("UploadedUpdateVersion", typeof(String), typeof(UpdatePacketView), new PropertyMetadata(String.Empty));

        static readonly DependencyProperty UpdateUploadProgressProperty =
            DependencyProperty.Register("UpdateUploadProgress", typeof(String), typeof(UpdatePacketView), new PropertyMetadata(String.Empty));
    }
}
