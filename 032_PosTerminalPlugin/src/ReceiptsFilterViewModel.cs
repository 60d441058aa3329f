/*
 * Holds the state of the receipts filter panel and turns it into a ReceiptsFilterCriteria when
 * BuildFilter is called. SetChannelsTree must run before BuildFilter, because the channel selector
 * is created there and BuildFilter reads the checked channels from it. The amount bounds are bound
 * as strings. Either setter reparses both bounds and recomputes IsApplyingAvailable. The four
 * commands edit the keyword list or, for apply, only raise FilterApplyRequested.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Helpers;

internal class ReceiptsFilterViewModel : BaseViewModel
{
  #region Private Fields

  private readonly IPluginsConfigReader _pluginsConfigReader;
  /// <summary>
  /// Stays null until SetChannelsTree runs, so calling BuildFilter before that throws a
  /// NullReferenceException.
  /// </summary>
  private ChannelFilterSelector          _filterSources;

  private readonly ICommand _addFilterKeywordCommand;
  private readonly ICommand _deleteFilterKeywordCommand;
  private readonly ICommand _clearFilterCommand;
  private readonly ICommand _applyFilterCommand;

  private readonly ObservableCollection<FilterViewModel> _filterKeywords;

  #endregion

  #region Constructors

  public ReceiptsFilterViewModel( IPluginsConfigReader pluginsConfigReader )
  {
    _pluginsConfigReader = pluginsConfigReader;

    // The default window is the last 24 hours in local time: at 10:00 the start is 10:00 the
    // previous day. BuildFilter converts both ends to UTC.
    FilterStartTimeLocal = DateTime.Now.AddDays( -1 );
    FilterEndTimeLocal = DateTime.Now;

    IsEventsOrderDescending = true;

    // Starts with one blank keyword row, and ClearFilter restores that same state.
    _filterKeywords = new ObservableCollection<FilterViewModel>
    {
      new FilterViewModel()
    };

    IsApplyingAvailable = true;

    _addFilterKeywordCommand = new RelayCommand( AddFilterKeyword );
    _deleteFilterKeywordCommand = new RelayCommand( DeleteFilterKeyword );
    _clearFilterCommand = new RelayCommand( ClearFilter );
    _applyFilterCommand = new RelayCommand( ApplyFilter );
  }

  #endregion

  #region Public Events

  public event Action FilterApplyRequested;

  #endregion

  #region Public Properties

  public ICommand AddFilterKeywordCommand => _addFilterKeywordCommand;

  public ICommand DeleteFilterKeywordCommand => _deleteFilterKeywordCommand;

  public ICommand ClearFilterCommand => _clearFilterCommand;

  public ICommand ApplyFilterCommand => _applyFilterCommand;

  public bool IsDateFilterEnabled
  {
    get { return NotifyPropertyGet( () => IsDateFilterEnabled ); }
    set { NotifyPropertySet( () => IsDateFilterEnabled, value ); }
  }

  public bool IsEventsOrderDescending
  {
    get { return NotifyPropertyGet( () => IsEventsOrderDescending ); }
    set { NotifyPropertySet( () => IsEventsOrderDescending, value ); }
  }

  public DateTime FilterStartTimeLocal
  {
    get { return NotifyPropertyGet( () => FilterStartTimeLocal ); }
    set { NotifyPropertySet( () => FilterStartTimeLocal, value ); }
  }

  public DateTime FilterEndTimeLocal
  {
    get { return NotifyPropertyGet( () => FilterEndTimeLocal ); }
    set { NotifyPropertySet( () => FilterEndTimeLocal, value ); }
  }

  public ObservableCollection<FilterViewModel> FilterKeywords => _filterKeywords;

  public string ReceiptAmountFrom
  {
    get { return NotifyPropertyGet( () => ReceiptAmountFrom ); }
    set
    {
      NotifyPropertySet( () => ReceiptAmountFrom, value );
      // Recomputed after each edit of either bound, so the flag always reflects the pair of
      // bounds, not just this field.
      IsApplyingAvailable = IsAmountInOrder();
    }
  }

  public string ReceiptAmountTo
  {
    get { return NotifyPropertyGet( () => ReceiptAmountTo ); }
    set
    {
      NotifyPropertySet( () => ReceiptAmountTo, value );
      IsApplyingAvailable = IsAmountInOrder();
    }
  }

  public bool IsApplyingAvailable
  {
    get { return NotifyPropertyGet( () => IsApplyingAvailable ); }
    private set { NotifyPropertySet( () => IsApplyingAvailable, value ); }
  }

  #endregion

  #region Public Methods

  public ReceiptsFilterCriteria BuildFilter()
  {
    // Blank or null keyword rows are dropped, and keywords.Any() later tells the criteria whether
    // keyword filtering is on.
    var keywords = FilterKeywords.Select( keywordVm => keywordVm.FilterKeyword ).Where( keyword => !string.IsNullOrEmpty( keyword ) )
                                 .ToArray();

    // True when the date filter is off, or when it is on and descending order is selected.
    var allOperationTypes = !IsDateFilterEnabled || IsEventsOrderDescending;

    double receiptAmountFrom;
    // A failed parse leaves the value at 0, so an empty lower bound means no minimum.
    // AllowDecimalPoint alone rejects signs, spaces and group separators, so "-5" and "1,000" also
    // fail and become 0.
    Double.TryParse( ReceiptAmountFrom, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out receiptAmountFrom );

    double receiptAmountTo = GetReceiptAmountTo();

    return new ReceiptsFilterCriteria( IsDateFilterEnabled, FilterStartTimeLocal.ToUniversalTime(), FilterEndTimeLocal.ToUniversalTime(), allOperationTypes,
                                       keywords.Any(),
                                       keywords, _filterSources.GetCheckedChannelsGuids(),
                                       receiptAmountFrom, receiptAmountTo );
  }

  public void SetChannelsTree( IExtendedTree channelsTree )
  {
    // The view calls this on every DataContext change, so the selector is rebuilt for whichever
    // tree it passes.
    _filterSources = new ChannelFilterSelector( _pluginsConfigReader, channelsTree );
  }

  #endregion

  #region Event Handlers

  private void AddFilterKeyword( object o )
  {
    var viewData = new FilterViewModel();
    FilterKeywords.Add( viewData );
  }

  private void DeleteFilterKeyword( object o )
  {
    var viewData = o as FilterViewModel;
    if( viewData == null )
      return;

    // Removing the only row leaves the list empty, since no blank row is added back here.
    FilterKeywords.Remove( viewData );
  }

  private void ClearFilter( object o )
  {
    // Only the keywords are reset; dates, order and amounts keep their values.
    FilterKeywords.Clear();
    var viewData = new FilterViewModel();
    FilterKeywords.Add( viewData );
  }

  private void ApplyFilter( object o )
  {
    FilterApplyRequested?.Invoke();
  }

  #endregion

  #region Private Methods

  private bool IsAmountInOrder()
  {
    double receiptAmountFrom;
    bool parseAmountFromRes = Double.TryParse( ReceiptAmountFrom, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture,
                                               out receiptAmountFrom );

    double receiptAmountTo = GetReceiptAmountTo();

    // With From "50" and To empty, To becomes Double.MaxValue and the result is true. With From
    // "50" and To "20", the result is false and applying is disabled.
    return receiptAmountFrom <= receiptAmountTo;
  }

  ///<summary>Если в поле ReceiptAmountTo не задана макс. сумма, 
  ///то берётся Double.MaxValue.</summary>
  private double GetReceiptAmountTo()
  {
    double receiptAmountTo;
    bool parseAmountToRes = Double.TryParse( ReceiptAmountTo, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture,
                                             out receiptAmountTo );
    // Both a failed parse and an entered 0 give 0 here, so each is treated as having no upper
    // limit.
    receiptAmountTo = ( receiptAmountTo == 0 ) ? Double.MaxValue : receiptAmountTo;
    return receiptAmountTo;
  }

  #endregion
}
