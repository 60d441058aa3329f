using System;
using GUISDK;
using Localization;

namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>An age range or emotion the visitors report may count, shown as a check box with its name.</summary>
    internal class VisitorReportFilterItemVm<T> : ComboWithCheckBoxesItem where T : Enum
    {
        public VisitorReportFilterItemVm(T value) : base(value.GetLocalizedDescription())
        {
            Value = value;
            IsSelected = true;
        }

        public T Value { get; }
    }
}
