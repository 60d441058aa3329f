using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using GUISDK;

internal class ReceiptsFilterView : UserControl, IComponentConnector, IDisposable
{
  #region Fields

  internal ScrollViewer ScrollViewer;
  internal ReceiptAmountTextBox ReceiptAmountFromBox;
  internal ReceiptAmountTextBox ReceiptAmountToBox;
  private GUISDK.ExtendedTree ChannelsTree;
  private bool _contentLoaded;

  #endregion

  #region Constructors

  public ReceiptsFilterView()
  {
    InitializeComponent();

    DataContextChanged += ReceiptsFilter_DataContextChanged;

    /* Запрет на вставку в числовые поля текста из буфера. */
    DataObject.AddPastingHandler( ReceiptAmountFromBox, TextBoxPasting );
    DataObject.AddPastingHandler( ReceiptAmountToBox, TextBoxPasting );
  }

  #endregion

  #region Public methods

  public void Dispose()
  {
    DataContextChanged -= ReceiptsFilter_DataContextChanged;

    /* Clear all attached events. */
    DataObject.RemovePastingHandler( ReceiptAmountFromBox, TextBoxPasting );
    DataObject.RemovePastingHandler( ReceiptAmountToBox, TextBoxPasting );

    var model = DataContext as ReceiptsFilterViewModel;
    if( model == null )
      return;

    model.FilterKeywords.CollectionChanged -= OnFilterKeywordsCollectionChanged;
  }

  #endregion

  private void ReceiptsFilter_DataContextChanged( object sender, DependencyPropertyChangedEventArgs e )
  {
    var viewModel = DataContext as ReceiptsFilterViewModel;
    if( viewModel == null )
      return;

    viewModel.SetChannelsTree( ChannelsTree );
    viewModel.FilterKeywords.CollectionChanged += OnFilterKeywordsCollectionChanged;
  }

  private void OnFilterKeywordsCollectionChanged( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
  {
    if( e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add )
      ScrollViewer.ScrollToBottom();
  }

  #region Events handlers

  private static void TextBoxPasting( object sender, DataObjectPastingEventArgs e )
  {
    var tb = sender as TextBox;
    if( tb == null )
      return;

    var isText = e.SourceDataObject.GetDataPresent( DataFormats.UnicodeText, true );
    if( !isText )
      return;

    e.Handled = true;
    e.CancelCommand();
  }

  #endregion

  [GeneratedCode( "PresentationBuildTasks", "4.0.0.0" )]
  [DebuggerNonUserCode]
  public void InitializeComponent()
  {
    if( _contentLoaded )
      return;
    _contentLoaded = true;
    var resourceLocater =
      new System.Uri( "/PosTerminalPlugin;component/receiptsjournal/filter/receiptsfilter.xaml", System.UriKind.Relative );
    Application.LoadComponent( this, resourceLocater );
  }

  [GeneratedCode( "PresentationBuildTasks", "4.0.0.0" )]
  [DebuggerNonUserCode]
  internal Delegate CreateEventDelegate( Type delegateType, string handlerName )
  {
    return Delegate.CreateDelegate( delegateType, this, handlerName );
  }

  [GeneratedCode( "PresentationBuildTasks", "4.0.0.0" )]
  [EditorBrowsable( EditorBrowsableState.Never )]
  [DebuggerNonUserCode]
  void IComponentConnector.Connect( int connectionId, object target )
  {
    switch( connectionId )
    {
      case 1:
        ScrollViewer = ( ScrollViewer )target;
        return;
      case 2:
        ReceiptAmountFromBox = ( ReceiptAmountTextBox )target;
        return;
      case 3:
        ReceiptAmountToBox = ( ReceiptAmountTextBox )target;
        return;
      case 4:
        ChannelsTree = (GUISDK.ExtendedTree)target;
        return;
      default:
        _contentLoaded = true;
        return;
    }
  }
}
