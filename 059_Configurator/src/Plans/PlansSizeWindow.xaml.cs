/*
 * Dialog for setting a plan's size in pixels. The constructor seeds width and height from the
 * canvas's actual size, and the window serves as its own binding source through
 * INotifyPropertyChanged. OK, or Enter, optionally clears the plan and creates a new image at the
 * chosen size, then saves the plan and closes. Width is capped at 3000 and height at 2000.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Gardalor.GUI;
using Configurator.TabPlans;

namespace Configurator.Plans
{
    // Диалог установки размеров плана
    /// <summary>
    /// Логика взаимодействия для PlansSize.xaml
    /// </summary>
    public partial class PlansSizeWindow : INotifyPropertyChanged
    {
        private int _planWidth;
        private int _planHeight;

        public int PlanWidth
        {
            get { return _planWidth; }
            set
            {
                // Only an upper bound is applied; zero or negative values pass through. Example:
                // 4500 becomes 3000.
                if (value > 3000)
                {
                    value = 3000;
                }

                // Compared after clamping, so setting 3500 when the width is already 3000 raises
                // no notification.
                if (value == _planWidth) return;
                _planWidth = value;
                OnPropertyChanged("PlanWidth");
            }
        }

        public int PlanHeight
        {
            get { return _planHeight; }
            set
            {
                // Example: 2400 becomes 2000.
                if (value > 2000)
                {
                    value = 2000;
                }

                if (value == _planHeight) return;
                _planHeight = value;
                OnPropertyChanged("PlanHeight");
            }
        }

        private readonly PlansImageEditor _plansImageEditor;
        private readonly PlansEditor _plansEditor;
        private readonly Guid _curentPlanCurentPlanId;
        private readonly bool _clearPlan;

        public PlansSizeWindow()
        {
            InitializeComponent();
        }

        public PlansSizeWindow(PlansImageEditor planImageEditor, PlansEditor plansEditor, Guid curentPlanId, bool clearPlan = true) : this()
        {
            _plansImageEditor = planImageEditor;
            _plansEditor = plansEditor;
            _curentPlanCurentPlanId = curentPlanId;
            _clearPlan = clearPlan;

            // The cast truncates the canvas size, for example 812.6 becomes 812, and a larger
            // canvas is clamped by the setters.
            PlanHeight = (int)planImageEditor.DrawingCanvas.ActualHeight;
            PlanWidth = (int)planImageEditor.DrawingCanvas.ActualWidth;

            // Set after both sizes are filled, so bindings read the seeded values when the context
            // is attached.
            DataContext = this;
            ResizeMode = ResizeMode.NoResize;
        }
        
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter runs the same path as the OK button; KeyEventArgs is a RoutedEventArgs, so
                // it can be passed on directly.
                ButtonOk_Click(sender, e);
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs routedEventArgs)
        {            
            // The plan is cleared and recreated only when clearPlan is true; otherwise OK just
            // saves the plan.
            if (_clearPlan)
            {
                // The plan is cleared before the new image is created, and saving happens
                // afterwards in either case.
                _plansEditor.ClearPlan_New(_curentPlanCurentPlanId);
                _plansImageEditor.CreateNew(PlanWidth, PlanHeight);
            }
                        
            _plansEditor.SavePlan();
            Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local keeps a subscriber removed after the null check from
            // causing a null call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
