/*
 * Draws queue-count zones over live video. Initialize attaches a DrawingVisual to the panel, loads
 * or creates the shared VisualiserParams and registers a checkable menu item. That item's flag,
 * IsShowAnalystResult, gates ProcessEvent, which passes each QueueCountVisEvent to
 * DrawQueueCounts; unchecking the item clears the drawing. Every redraw replaces the whole visual,
 * so only the latest event's zones are ever shown.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Gardalor;
using Gardalor.GUI;
using GUISDK.Themes;
using QueueCounter.Client;
using QueueCounter.Common;
using Gardalor.RealTimeFrameProviding;
using Localization;


internal class QueueCountVisualiser : PluginVisualiser
{
    private readonly DrawingVisual _drawingVisual = new DrawingVisual();
    private readonly ScaleHelper _StyleManager = new ScaleHelper();
    private VisualiserParams _visualizerParams;
    public override DrawingVisual GetVisual() => _drawingVisual;

    private CultureInfo _Lang;
    public QueueCountVisualiser(Guid id) : base(id)
    {
    }

    /// <summary>
    /// Метод, вызываемый при инициализации визуализатора
    /// </summary>
    public override void Initialize(Guid id, IPluginClientToolSet guiElementsContainer, IPluginVisualizerSet pluginVisualizerSet)
    {
        // The visual is added once here; later redraws and Clear only replace its content, never
        // re-add it.
        pluginVisualizerSet.DrawingPanel.AddVisual(_drawingVisual);
        base.Initialize(id, guiElementsContainer, pluginVisualizerSet);
        _Lang = LocalizationManager.Instance.CurrentLanguage;
        // Параметры
        PluginVisualizerParams ps = pluginVisualizerSet.VisualizeParams;
        // Settings live in ParamsRef, so a freshly created default object is stored back there and
        // the menu state is kept with the visualiser parameters.
        if (ps.ParamsRef == null)
            ps.ParamsRef = VisualiserParams.Create();
        _visualizerParams = (VisualiserParams)ps.ParamsRef;

        InitializeAnalystResultMenu();
    }


    private MenuAction _menuAction;


    /// <summary>
    /// Инициализация меню отображения очередей
    /// </summary>
    private void InitializeAnalystResultMenu()
    {
        // Checkable menu item whose initial check state mirrors the saved flag; toggling it runs
        // MakeAnalystResult.
        _menuAction = new MenuAction(3, Int32.MaxValue-1, null) 
        { IsPlugin = true, IsCheckable = true, Header = Strings.Plugins.QueueCounter.ShowQueues, IsChecked = _visualizerParams.IsShowAnalystResult, Command = new RelayCommand(MakeAnalystResult) };

        this.RegisterPluginMenuAction(_menuAction);
    }

    protected override void StartPluginVisualization()
    {
        // Starting visualization always turns display on, overriding a saved off state, then syncs
        // the flag through the same handler as the menu.
        _menuAction.IsChecked = true;
        MakeAnalystResult(null);
    }


    private void MakeAnalystResult(object sender)
    {
        // Copies the menu check state into the parameters; turning it off erases whatever is
        // currently drawn.
        _visualizerParams.IsShowAnalystResult = _menuAction.IsChecked;
        if (!_visualizerParams.IsShowAnalystResult)
            Clear();
    }


    public override void ProcessEvent(Guid channelId, RawEvent chEv, bool isAlarm)
    {
        // Events are ignored while display is off, and any event that is not a QueueCountVisEvent
        // is skipped.
        if (_visualizerParams.IsShowAnalystResult)
        {
            if (chEv is QueueCountVisEvent)
            {
                DrawQueueCounts((QueueCountVisEvent)chEv);
            }
        }
    }

    public void DrawQueueCounts(QueueCountVisEvent e)
    {
        // RenderOpen discards the previous drawing and the Close in finally commits what was
        // drawn, so the early return on an unsized panel leaves the visual empty.
        var drawingContext = _drawingVisual.RenderOpen();
        try
        {
            var width = DrawPanel.PanelWidth;
            var height = DrawPanel.PanelHeight;
            if (double.IsNaN(width) || double.IsNaN(height))
            {
                return;
            }

            double fontSize = _StyleManager.FontSizeSmall(width);

            var color = new SolidColorBrush(GUISDK.Themes.StyleDictionary.OrangeBrush.Color);
            color.Opacity = 0.2;

            var background = new SolidColorBrush(GUISDK.Themes.StyleDictionary.WhiteBrush.Color);
            background.Opacity = 0.7;

            SolidColorBrush error = new SolidColorBrush(System.Windows.Media.Colors.Red);
            var typeface = new Typeface(StyleDictionary.RegularFontFamily.Source);
            System.Windows.Media.Pen orangePen = new Pen(StyleDictionary.OrangeBrush, 1d);
            foreach (var zone in e.Data)
            {
                // Zone coordinates are fractions of the panel: with Left 0.25, Width 0.5 and an
                // 800-pixel-wide panel the rectangle spans x 200 to 600.
                System.Windows.Rect rect = new System.Windows.Rect(zone.ZoneRect.Left * width, zone.ZoneRect.Top * height, zone.ZoneRect.Width * width, zone.ZoneRect.Height * height);
                drawingContext.DrawRectangle(color, orangePen, rect);


                FormattedText text;
                // A count above MaxCnt gets a '!' prefix and red text; otherwise -1 means the zone
                // is still training, and any other value is shown as is in the semi-transparent
                // white brush.
                if (zone.Cnt <= zone.MaxCnt) 
                    if (zone.Cnt == -1)
                        text = new FormattedText(
                        $"{zone.Name}: {Strings.Plugins.QueueCounter.Training}...",
                        _Lang,
                        FlowDirection.LeftToRight,
                        typeface,
                        fontSize,
                        background);
                    else
                        text = new FormattedText(
                        $"{zone.Name}: {zone.Cnt}",
                        _Lang,
                        FlowDirection.LeftToRight,
                        typeface,
                        fontSize,
                        background);
                else
                    text = new FormattedText(
                    $"!{zone.Name}: {zone.Cnt}",
                    _Lang,
                    FlowDirection.LeftToRight,
                    typeface,
                    fontSize,
                    error);

                // Zone rectangles are always drawn, but labels only when CheckVideoVis accepts the
                // panel width.
                if (_StyleManager.CheckVideoVis(width))
                {
                    // The dark backing box is the text size plus padding, and the text is inset 2
                    // by 1 pixels inside it.
                    Rect backRect = new Rect(zone.ZoneRect.Left * width, zone.ZoneRect.Top * height, text.Width + 6, text.Height + 1);
                    SolidColorBrush backColor = new SolidColorBrush(Color.FromArgb( 128, 0, 0, 0)); // 50% Transparent Black
                    drawingContext.DrawRectangle(backColor, null, backRect);
                    drawingContext.DrawText(text, new Point(zone.ZoneRect.Left * width + 2, zone.ZoneRect.Top * height + 1));
                }
                    
            }
            
        }
        finally
        {
            drawingContext.Close();
        }
    }

    public override void Clear()
    {
        // Opening and immediately closing a render context replaces the visual's content with
        // nothing.
        var drawingContextStatusTable = _drawingVisual.RenderOpen();
        drawingContextStatusTable.Close();
    }
}
