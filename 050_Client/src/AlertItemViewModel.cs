using System.Collections.Generic;
using System.Drawing;
using CommonTools.Algorithms.Tracking;
using GUISDK.Helpers;
using HardHatDetection.Common;

/// <summary>
/// One alert in the hard-hat settings: its name and what it checks. It is valid with a name and at
/// least one check (and, checking the clothes, at least one workwear colour).
/// </summary>
internal class AlertItemViewModel : BaseViewModel
{
    private readonly AlertZone _zone;
    private readonly List<Color> _workwearColors;

    public AlertItemViewModel()
        : this(new AlertInfo(true, false, false, new List<Color> { Color.White }, new AlertZone(AlertZoneType.MovingInZone)))
    {
    }

    public AlertItemViewModel(AlertInfo alertInfo)
    {
        _zone = alertInfo.AlertZone;
        _workwearColors = new List<Color>(alertInfo.WorkwearColors);
        Name = string.IsNullOrEmpty(_zone.Name) ? Localization.Strings.Plugins.HardHatDetection.AlertDefaultName : _zone.Name;
        CheckHardHat = alertInfo.CheckHardHat;
        CheckSafetyVest = alertInfo.CheckSafetyVest;
        CheckClothesColor = alertInfo.CheckClothesColor;
    }

    public string Name
    {
        get { return NotifyPropertyGet(() => Name); }
        set { NotifyPropertySet(() => Name, value); Validate(); }
    }

    public bool CheckHardHat
    {
        get { return NotifyPropertyGet(() => CheckHardHat); }
        set { NotifyPropertySet(() => CheckHardHat, value); Validate(); }
    }

    public bool CheckSafetyVest
    {
        get { return NotifyPropertyGet(() => CheckSafetyVest); }
        set { NotifyPropertySet(() => CheckSafetyVest, value); Validate(); }
    }

    public bool CheckClothesColor
    {
        get { return NotifyPropertyGet(() => CheckClothesColor); }
        set { NotifyPropertySet(() => CheckClothesColor, value); Validate(); }
    }

    public bool UseAdvancedTracking
    {
        get { return NotifyPropertyGet(() => UseAdvancedTracking); }
        set { NotifyPropertySet(() => UseAdvancedTracking, value); }
    }

    public AlertInfo ToAlertInfo()
    {
        var zone = new AlertZone(_zone.ZoneId, Name, _zone.Type, _zone.Points, _zone.Direction);
        return new AlertInfo(CheckHardHat, CheckSafetyVest, CheckClothesColor, new List<Color>(_workwearColors), zone);
    }

    private void Validate()
    {
        if (string.IsNullOrWhiteSpace(Name))
        {
            MarkPropertyInvalid(() => Name);
        }
        else
        {
            MarkPropertyValid(() => Name);
        }
        if (!CheckHardHat && !CheckSafetyVest && !(CheckClothesColor && _workwearColors.Count > 0))
        {
            MarkPropertyInvalid(() => CheckHardHat);
        }
        else
        {
            MarkPropertyValid(() => CheckHardHat);
        }
    }
}
