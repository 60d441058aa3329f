/*
 * Lets a user lay out one floor plan at a time on a WPF canvas: a background image, cameras with
 * editable fields of view, sensors, relays and links between plans. Each edit is written back into
 * the shared CommonConfig plan list and saved through PlansConfigProcessor. Initialize must run
 * first; LoadPlan then clears the canvas and redraws a Plan's elements in LoadMode, so stored ids
 * are reused. Handlers share state through _currentUnderlinedObject (the selected element) and
 * CurrentPlanNum (the index of the plan being edited). Linking two plans is a multi-step flow:
 * place a link, pick a target plan, place its twin there, enter a distance, then switch back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.PlansViewer;
using Gardalor.GUI.PlansViewer.Providers;
using Gardalor.RealTimeFrameProviding;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using GUISDK.Themes;
using Microsoft.Win32;
using Gardalor.GUI.Annotations;
using GUISDK.Styles;
using Color = System.Windows.Media.Color;
using Point = System.Windows.Point;
using Path = System.Windows.Shapes.Path;
using Cursors = System.Windows.Input.Cursors;
using SystemColors = System.Windows.SystemColors;
using System.Runtime.CompilerServices;
using System.Globalization;
using Localization;
using Common.Config;
using Configurator.Plans;

namespace Configurator.TabPlans
{
    public partial class PlansImageEditor : INotifyPropertyChanged
    {
        /// <summary>
        /// Size of the blank plan used by ResetCanvas and by LoadPlan when no image can be found,
        /// in pixels.
        /// </summary>
        private const int DefaultImageWidth = 640;
        private const int DefaultImageHeight = 480;

        /// <summary>
        /// Index into _commonConfig.Plans, not a plan id; almost every handler reads and writes the
        /// plan at this index. It changes temporarily while the second end of a link is being
        /// placed on another plan.
        /// </summary>
        public int CurrentPlanNum = 1;
        /// <summary>
        /// Cleared on every canvas left-button press; Canvas1_MouseLeftButtonUp adds a link only
        /// while it is false.
        /// </summary>
        public bool CameraDrag;

        /// <summary>
        /// Shared placeholder control: Canvas1_MouseLeave resizes and selects it when it has
        /// content, and ClearObj replaces it with a fresh instance.
        /// </summary>
        private ContentControl _myActiveCc = new ContentControl();
        /// <summary>
        /// Set when ShowChannel opens the popup and cleared when a plan element is clicked;
        /// PopupTimer_Tick opens the popup only while it is set.
        /// </summary>
        private bool _popupShow;
        /// <summary>
        /// While true, DrawCamera and DrawCoordLink draw existing plan entries under the ids they
        /// are given; while false they first add a new entry to the plan and take the id it
        /// receives.
        /// </summary>
        public bool LoadMode;
        /// <summary>
        /// True while the target plan is shown and the user must place the matching end of a link;
        /// Canvas1_MouseMove then makes a marker follow the cursor.
        /// </summary>
        private bool _secondCoordLinkFlag;
        /// <summary>
        /// Makes Canvas1_MouseLeftButtonUp skip one release, so the click that started or finished
        /// a link step does not also add a new link.
        /// </summary>
        private bool _stillSecondCoordLink;
        private ChannelsConfig _chConf;
        /// <summary>
        /// Configuration that holds every plan and the channel tree; most methods index its Plans
        /// list directly.
        /// </summary>
        private CommonConfig _commonConfig;
        /// <summary>
        /// The selected element, usually a ContentControl on DrawingCanvas. Deleting, angle
        /// tracking and saving position all read it instead of their sender.
        /// </summary>
        private object _currentUnderlinedObject;
        private User _authorizedUser;
        /// <summary>
        /// The marker that follows the cursor while the second end of a link is being placed; it is
        /// replaced on each mouse move.
        /// </summary>
        private CoordLinkControl _lastCoordLink;
        /// <summary>
        /// Index of the plan the link flow started from, so the editor can return there and update
        /// that end of the link.
        /// </summary>
        private int _lastPlan;
        private bool _newCoordLink;
        /// <summary>
        /// Owner editor that loads, saves and clears plans; LoadPlan on it is called to switch the
        /// displayed plan.
        /// </summary>
        private PlansEditor _plansEditor;
        private double _popupInitHorOffset;
        private double _popupInitVerOffset;
        private Point _popupStartPoint;
        private bool _rectangleLeftButtonEvent;
        private int _selectedCamera;
        /// <summary>
        /// LinkId of the selected link; the distance dialog and the link context menus look up the
        /// link by this id on the current plan.
        /// </summary>
        private int _selectedCoordLink;
        /// <summary>
        /// LinkId of the link end on the plan at _lastPlan, paired with _selectedCoordLink when
        /// both ends are linked.
        /// </summary>
        private int _selectedFirstCoordLink;
        /// <summary>
        /// Floating live-video view for one channel, opened by ShowChannel and closed by
        /// PopupChannel_Close.
        /// </summary>
        private readonly ChannelPopup _popupChannel = new ChannelPopup();
        private readonly DispatcherTimer _popupTimer = new DispatcherTimer();
        private readonly Border _borderInPopup = new Border();
        /// <summary>
        /// Template shapes whose Data and Fill are copied into a new Path for each drawn sensor or
        /// relay, because a WPF element can only have one visual parent.
        /// </summary>
        private readonly Path _relayBrush = new Path { Data = PathIconDictionary.GetTemplateByName("RelayOnPlan19Px"), Fill = StyleDictionary.DarkGrayBrush, VerticalAlignment = VerticalAlignment.Top, Stretch = Stretch.Uniform };
        private readonly Path _sensorBrush = new Path { Data = PathIconDictionary.GetTemplateByName("SensorOnPlan19Px"), Fill = StyleDictionary.DarkGrayBrush, Stretch = Stretch.Uniform };
        /// <summary>
        /// Geometry shown while a relay is toggled on by a right double-click in DrawRelay.
        /// </summary>
        private readonly Geometry _activeRelay = PathIconDictionary.GetTemplateByName("RelayOnPlanActive19Px");
        /// <summary>
        /// Keyed by channel id. It links each camera's plan model to the editable quadrangle drawn
        /// for its field of view, so the quadrangle can be found for editing or removal.
        /// </summary>
        private readonly Dictionary<Guid, CameraFovToEditableQuadConnector> _fovToeditableQuadDict = new Dictionary<Guid, CameraFovToEditableQuadConnector>();
        /// <summary>
        /// Bound to the Delete key in Initialize; its handler deletes the selected element.
        /// </summary>
        private readonly RoutedCommand _deleteElementCommand = new RoutedCommand();
        /// <summary>
        /// The link just dropped by Canvas1_MouseLeftButtonUp. ContextMenuOnClosed deletes it if
        /// its menu closes before a target plan is chosen.
        /// </summary>
        private CoordLinkControl _lastAddedCoordLinkControl;
        /// <summary>
        /// Set once a target plan is picked from a link's menu; when it is still false as the menu
        /// closes, the newly added link is removed again.
        /// </summary>
        private bool _coordPlanWasChoosed;
        private IUserInteractiveService _userInteractiveService;
        private ITimeZoneSettingsProvider _timeZoneSettingsProvider;

        private FieldOfViewDisplayLogic _fieldOfViewDisplayLogic;
        /// <summary>
        /// Plan model shown on the canvas, set by LoadPlan. Copy, link and field-of-view code read
        /// it directly, while other code goes through _commonConfig.Plans[CurrentPlanNum].
        /// </summary>
        private Plan _currentPlan;
        private bool _isLinksAddingChecked;
        private readonly IPlanImagesController _planImagesController;
        private IChannelsConfigReader _channelsConfigReader;

        /// <summary>
        /// While true, releasing the left button on an empty spot of the canvas adds a link there.
        /// Canvas1_MouseLeftButtonUp sets it back to false after one link.
        /// </summary>
        public bool IsLinksAddingChecked
        {
            get { return _isLinksAddingChecked; }
            set
            {
                // Raises PropertyChanged only on a real change, so setting the same value again
                // notifies nothing.
                if (value != _isLinksAddingChecked)
                {
                    _isLinksAddingChecked = value;
                    OnPropertyChanged();
                }
            }
        }

        private IRtChannelsProvider _rtChannelsProvider;
        private readonly CamerasInPlanSelector _camerasInPlanSelector;
        /// <summary>
        /// Cached blank image built once by CreateDefaultPlanImage and shared by all instances.
        /// </summary>
        private static BitmapSource _defaultPlanImageSource;
        /// <summary>
        /// Replaced by each GetViewer call and given the real-time channel the new viewer shows.
        /// </summary>
        private ConfiguratorPlansRtViewerInitParams _plansRtSettings;

        public double PlanWidth { get; private set; }
        public double PlanHeight { get; private set; }

        /// <summary>
        /// Width that fits the plan into OuterCanvasBorder, keeping 10 pixels of margin. For a
        /// 640x480 plan and an 810-pixel border it returns 800; for a tall plan it scales the space
        /// by width/height. Below 10 pixels of border it returns 0.
        /// </summary>
        private double DefaultCanvasWidth
        {
            get
            {
                if (OuterCanvasBorder.ActualWidth < 10)
                {
                    return 0;
                }
                var usefulSpace = OuterCanvasBorder.ActualWidth - 10;
                if (PlanWidth > PlanHeight)
                {
                    return usefulSpace;
                }
                return usefulSpace * PlanImageAspectRation;
            }
        }

        /// <summary>
        /// Height that fits the plan into OuterCanvasBorder. For a 640x480 plan and a 610-pixel
        /// border the space is 600, and since the plan is wider than tall it returns 600 /
        /// (640/480) = 450.
        /// </summary>
        private double DefaultCanvasHeight
        {
            get
            {
                if (OuterCanvasBorder.ActualHeight < 10)
                {
                    return 0;
                }
                var usefulSpace = OuterCanvasBorder.ActualHeight - 10;
                if (PlanHeight > PlanWidth)
                {
                    return usefulSpace;
                }
                return usefulSpace / PlanImageAspectRation;
            }
        }

        public BitmapSource CurrentPlanImage { get; private set; }

        /// <summary>
        /// Width over height of the plan, e.g. 640/480 ≈ 1.333; the two default-size properties use
        /// it to keep the plan's proportions.
        /// </summary>
        private double PlanImageAspectRation
        {
            get { return PlanWidth / PlanHeight; }
        }

        /// <summary>
        /// Keyed by the visibility the field of view will have, giving the header to show for it: a
        /// visible field gets the hide label, a hidden one the show label.
        /// </summary>
        private static readonly Dictionary<bool, string> FieldOfViewVisibilityStateToHeaderDictionary = new Dictionary<bool, string>
        {
            { true, Strings.Configurator.PlansImageEditor.HideCameraFieldOfView },
            { false, Strings.Configurator.PlansImageEditor.ShowCameraFieldOfView }
        };

        public PlansImageEditor()
        {
            this.InitializeComponent();
            // The images controller draws into CamerasFieldOfViewContainer, the layer that also
            // holds the editable quadrangles; it is handed to _fieldOfViewDisplayLogic before each
            // real-time start.
            _planImagesController = new ConfiguratorPlanImagesControlsProvider(CamerasFieldOfViewContainer);
            this.Unloaded += PlansImageEditor_Unloaded;

            // The camera tree is built here but stays hidden until ButtonBase_OnClick puts it into
            // the panel named CamerasInPlanSelector.
            _camerasInPlanSelector = new CamerasInPlanSelector();
            _camerasInPlanSelector.Visibility = Visibility.Collapsed;
        }

        private void PlansImageEditor_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloads the field-of-view plugins; the field-of-view logic only exists if Initialize
            // got past its configuration check.
            if (_fieldOfViewDisplayLogic != null) _fieldOfViewDisplayLogic.UnloadPlugins();
        }

        /// <summary>
        /// Replaces the current plan's background with a picture the user picks. All elements on
        /// the plan are cleared first, and the plan is saved at once with the new image and size.
        /// </summary>
        private void OpenImage(object sender, RoutedEventArgs e)
        {
            // A half-made link would point into a plan that is about to be cleared, so it is
            // cancelled first.
            CancelSecondCoordLink();
            var opf = new OpenFileDialog
            {
                Filter = Strings.Configurator.PlansImageEditor.AllImages + @"|*.jpeg*;*.jpg;*.bmp;*.png"
            };
            if (opf.ShowDialog() == true)
            {
                _plansEditor.ClearPlan_New(_commonConfig.Plans[CurrentPlanNum].Id);
                DrawingCanvas.Children.Clear();
                ClearAllCamerasFieldOfViews();
                // The loader is given the limits 3000 and 2000; the plan size is then taken from
                // the pixel size of the bitmap it returns.
                var bitmapImage = BitmapImageUtils.LoadResizedImage(opf.FileName, 3000, 2000);
                var width = bitmapImage.PixelWidth;
                var height = bitmapImage.PixelHeight;
                SetPlanImage(bitmapImage);
                opf.Reset();
                PlanWidth = width;
                PlanHeight = height;
                PlansConfigProcessor.SavePlan(_commonConfig.Plans[CurrentPlanNum], CurrentPlanImage, Convert.ToDouble(PlanHeight), Convert.ToDouble(PlanWidth), _commonConfig.Plans[CurrentPlanNum].Name);
            }
        }

        /// <summary>
        /// Must run before the editor is used: it stores the configuration and services that every
        /// other handler reads. The provider registration happens before the configuration check;
        /// if the configuration or its root object is missing, the method returns early and leaves
        /// the popup, field-of-view logic, camera tree and Delete key unset.
        /// </summary>
        public void Initialize(User authorizedUser, CommonConfig config, PlansEditor plansSettings, IDecodedVideoProviderCreator decodedVideoProviderCreator,
            IChannelsConfigReader channelsConfigReader, IRtChannelsProvider rtChannelsProvider, IPluginClientToolSet pluginClientTool, IUserInteractiveService userInteractiveService, ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            _rtChannelsProvider = rtChannelsProvider;
            _channelsConfigReader = channelsConfigReader;
            _commonConfig = config;
            _chConf = _commonConfig.ChannelsConfig;
            _authorizedUser = authorizedUser;
            _userInteractiveService = userInteractiveService;
            _timeZoneSettingsProvider = timeZoneSettingsProvider;

            DecodedVideoProviderRegistry.Register(decodedVideoProviderCreator.CreateProvider());
            if (_commonConfig == null || _commonConfig.ChannelsConfig == null || _commonConfig.ChannelsConfig.RootSecObject == null) return;

            _plansEditor = plansSettings;
            // Ticks every 500 ms; PopupTimer_Tick opens the channel popup if one is pending and
            // then stops the timer.
            _popupTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _popupTimer.Tick += PopupTimer_Tick;

            _popupChannel.Child = _borderInPopup;
            _borderInPopup.BorderBrush = Brushes.Gray;
            _borderInPopup.BorderThickness = new Thickness(2);
            _popupChannel.MouseMove += popupChannel_MouseMove;
            _popupChannel.MouseLeftButtonDown += popupChannel_MouseLeftButtonDown;
            // With RelativePoint placement the popup offsets count from this editor's top-left
            // corner, which is why ShowChannel and the drag handlers measure positions relative to
            // this.
            _popupChannel.PlacementTarget = this;
            _popupChannel.Placement = PlacementMode.RelativePoint;
            _borderInPopup.Cursor = Cursors.SizeAll;

            _fieldOfViewDisplayLogic = new FieldOfViewDisplayLogic(pluginClientTool, _rtChannelsProvider, config.Plans);

            _camerasInPlanSelector.FillChannelsTreeView(_chConf.RootSecObject);

            var cb = new CommandBinding(_deleteElementCommand, ExecuteDeleteElementCommand, CanExecuteDeleteElementCommand);
            CommandBindings.Add(cb);

            // Delete with no modifier runs _deleteElementCommand, which removes the selected
            // element.
            var kb = new KeyBinding(_deleteElementCommand, Key.Delete, ModifierKeys.None);
            InputBindings.Add(kb);
        }

        /// <summary>
        /// Builds a separate canvas with the same background and a copy of each camera, link,
        /// sensor and relay, placed from the plan model's center coordinates. It stops at the first
        /// child of another kind and returns what it has copied so far. Every child of
        /// DrawingCanvas is cast to ContentControl by the loop.
        /// </summary>
        public Canvas GetCopyPlanCanvas()
        {
            var copyCanvas = new Canvas
            {
                Background = DrawingCanvas.Background
            };
            foreach (ContentControl cc in DrawingCanvas.Children)
            {
                ContentControl copyCc = null;
                var copyCcTopLeftPoint = new Point(0.0, 0.0);

                var camera = cc as CameraContentControl;
                if (camera != null)
                {
                    copyCc = GetCameraContentControlCopy(camera, out copyCcTopLeftPoint);
                }

                var link = cc as CoordLinkControl;
                if (link != null)
                {
                    copyCc = GetCoordLinkControlCopy(link, out copyCcTopLeftPoint);
                }

                var inOut = cc as InputOutputControl;
                if (inOut != null)
                {
                    copyCc = GetInputOutputControlCopy(inOut, out copyCcTopLeftPoint);
                }

                if (copyCc == null)
                {
                    return copyCanvas;
                }

                copyCanvas.Children.Add(copyCc);
                copyCc.SetValue(Canvas.LeftProperty, copyCcTopLeftPoint.X);
                copyCc.SetValue(Canvas.TopProperty, copyCcTopLeftPoint.Y);
            }
            return copyCanvas;
        }

        /// <summary>
        /// Plan elements store their center; this turns it into the canvas left/top of a control of
        /// the given size. A camera at (100, 60) that is 35x35 gets (82.5, 42.5).
        /// </summary>
        private Point GetTopLeftPointPlansElement(PlansElement plansElement, FrameworkElement frameworkElement)
        {
            var leftPoint = plansElement.abscissa - frameworkElement.Width / 2;
            var topPoint = plansElement.ordinata - frameworkElement.Height / 2;
            return new Point(leftPoint, topPoint);
        }

        /// <summary>
        /// Copies a camera control's size and rotation; the angle is rounded to whole degrees and
        /// taken from the first camera on the current plan with the same channel.
        /// </summary>
        private CameraContentControl GetCameraContentControlCopy(CameraContentControl camera, out Point topLeftPoint)
        {
            var secChannel = _commonConfig.ChannelsConfig.GetChannel(camera.ChannelId);
            var plansCamera = _currentPlan.cameras.First(cam => cam.channel_id == camera.ChannelId);

            var rotateTransform = new RotateTransform
            {
                Angle = Math.Round(plansCamera.angle, 0)
            };
            var cameraCC = new CameraContentControl(secChannel.IsPTZ)
            {
                RenderTransform = rotateTransform,
                Width = camera.Width,
                Height = camera.Height,
                Style = (Style)Resources["DesignerItemStyle"]
            };

            topLeftPoint = GetTopLeftPointPlansElement(plansCamera, camera);

            return cameraCC;
        }

        /// <summary>
        /// Copies the link's rectangle and its brush; the position comes from the plan's
        /// coord_links list, indexed here by LinkId.
        /// </summary>
        private CoordLinkControl GetCoordLinkControlCopy(CoordLinkControl link, out Point topLeftPoint)
        {
            var linkRectangle = link.Content as Rectangle;

            var rectangleCopy = new Rectangle
            {
                Width = linkRectangle.Width,
                Height = linkRectangle.Height,
                Fill = linkRectangle.Fill
            };

            var linkControlCopy = new CoordLinkControl
            {
                Content = rectangleCopy
            };

            var plansCoordLink = _currentPlan.coord_links[link.LinkId];

            topLeftPoint = GetTopLeftPointPlansElement(plansCoordLink, link);

            return linkControlCopy;
        }

        /// <summary>
        /// Clones the sensor or relay model and builds a new icon grid for it, so the copy shares
        /// no visual parts with the original. Anything that is not a sensor is handled as a relay.
        /// </summary>
        private InputOutputControl GetInputOutputControlCopy(InputOutputControl sensorOrRelay, out Point topLeftPoint)
        {
            var plansUserControl = sensorOrRelay.PlansUserControl;
            PlansUserControl controlCopy;
            Grid gridCopy;
            if (plansUserControl is PlansCameraSensor)
            {
                var sensorCopy = plansUserControl.Clone() as PlansCameraSensor;

                var path = new Path
                {
                    Data = _sensorBrush.Data,
                    Fill = _sensorBrush.Fill,
                    Stretch = Stretch.Uniform
                };

                gridCopy = CreateSensorOrRelayGrid(sensorCopy, path);

                controlCopy = sensorCopy;
                topLeftPoint = GetTopLeftPointPlansElement(sensorCopy, sensorOrRelay);
            }
            else
            {
                var relayCopy = plansUserControl.Clone() as PlansCameraRelay;

                var path = new Path
                {
                    Data = _relayBrush.Data,
                    Fill = _relayBrush.Fill,
                    Stretch = Stretch.Uniform
                };

                gridCopy = CreateSensorOrRelayGrid(relayCopy, path);

                controlCopy = relayCopy;
                topLeftPoint = GetTopLeftPointPlansElement(relayCopy, sensorOrRelay);
            }

            var rotateTransform = new RotateTransform
            {
                Angle = Math.Round(plansUserControl.angle, 0)
            };
            var inputOutputControl = new InputOutputControl()
            {
                PlansUserControl = controlCopy,
                RenderTransform = rotateTransform,
                Content = gridCopy,
                Width = controlCopy.width,
                Height = controlCopy.height,
                Style = (Style)Resources["DesignerItemStyle"]
            };

            return inputOutputControl;             
        }

        private void ExecuteDeleteElementCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteElement(_currentUnderlinedObject);
        }

        /// <summary>
        /// Delete is enabled when the command comes from this editor or from any ContentControl,
        /// such as a selected camera or link.
        /// </summary>
        private void CanExecuteDeleteElementCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            var plansImageEditor = e.Source as PlansImageEditor;
            var contentControl = e.Source as ContentControl;
            e.CanExecute = (plansImageEditor != null) || (contentControl != null);
        }

        private void myCC_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // empty handler
        }

        /// <summary>
        /// Selects a camera, sensor or relay when it is pressed. The press also cancels a pending
        /// timed popup, and for a camera it marks it in the tree and gives it keyboard focus so
        /// Delete applies to it.
        /// </summary>
        private void myActiveContentControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _popupShow = false;
            var cameraCC = sender as CameraContentControl;
            ClearUnderlying();
            UnderlineElement(sender);
            _currentUnderlinedObject = sender;
            if (cameraCC != null)
            {
                _selectedCamera = cameraCC.PlanElementId;
                _camerasInPlanSelector.UnderlineCameraInTheTree(cameraCC.ChannelId);
                Keyboard.Focus(cameraCC);
            }
            ActivateCameraControl(cameraCC);
        }

        /// <summary>
        /// Turns on field-of-view editing and live preview for one camera. It returns early if its
        /// quadrangle is already editable, so repeated clicks do not restart the real-time
        /// provider; otherwise it stops all other editing first.
        /// </summary>
        private void ActivateCameraControl(CameraContentControl cameraCc)
        {
            if (cameraCc == null) return;
            CameraFovToEditableQuadConnector connector;
            var dictContains = _fovToeditableQuadDict.TryGetValue(cameraCc.ChannelId, out connector);
            if (dictContains && connector.EditableQuadrangle.IsEditingEnabled)
            {
                return;
            }

            ClearAllCamerasFieldOfViewsEditing();
            if (dictContains)
            {
                connector.EditableQuadrangle.IsEditingEnabled = true;
                _fieldOfViewDisplayLogic.ImagesController = _planImagesController;
                var channelDescription = _channelsConfigReader.FindChannelConfig(cameraCc.ChannelId).ChDef;
                _fieldOfViewDisplayLogic.StartRealTime(_currentPlan.Id, channelDescription);
            }
        }

        /// <summary>
        /// While the second end of a link is awaited, a new marker is drawn centered under the
        /// cursor on each move. A left click on it places the link, and a right click cancels the
        /// flow.
        /// </summary>
        private void Canvas1_MouseMove(object sender, MouseEventArgs e)
        {
            double abscissa = e.GetPosition(DrawingCanvas).X;
            double ordinate = e.GetPosition(DrawingCanvas).Y;
            if (_secondCoordLinkFlag)
            {
                if (_lastCoordLink != null)
                {
                    DrawingCanvas.Children.Remove(_lastCoordLink);
                }
                var bigRectangle = new Rectangle { Width = 24, Height = 26 };
                var myCoordLink = new CoordLinkControl { Content = bigRectangle };

                _lastCoordLink = myCoordLink;
                var myBrush = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(@"pack://application:,,,/TabPlans/Images/target_plan_3.png"))
                };
                myCoordLink.MouseLeftButtonDown += Second_CoordLink_MouseLeftButtonDown;
                myCoordLink.MouseRightButtonDown += Second_CoordLink_MouseRightButtonDown;

                bigRectangle.Fill = myBrush;
                DrawingCanvas.Children.Add(myCoordLink);
                Canvas.SetLeft(myCoordLink, abscissa - bigRectangle.Width / 2);
                Canvas.SetTop(myCoordLink, ordinate - bigRectangle.Height / 2);
            }
        }

        /// <summary>
        /// The canvas handler runs after the handler of a link pressed on top of it, so
        /// _rectangleLeftButtonEvent tells it a link has just been selected and keeps that
        /// selection. The flag is cleared for the next click.
        /// </summary>
        private void Canvas1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DrawingCanvas.Focus();
            PopupChannel_Close();
            CameraDrag = false;
            if (_rectangleLeftButtonEvent == false)
            {
                ClearUnderlying();
            }
            _rectangleLeftButtonEvent = false;
        }

        /// <summary>
        /// Adds a link when links mode is on and nothing is being dragged. The link is drawn with
        /// id 0; if LoadMode is false DrawCoordLink gives it a fresh id from the plan. Its menu is
        /// then opened at once, so the user picks the plan it points to.
        /// </summary>
        private void Canvas1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            double abscissa = e.GetPosition(DrawingCanvas).X;
            double ordinate = e.GetPosition(DrawingCanvas).Y;
            // The release that ends a link step is used up here, so it does not add another link.
            if (_stillSecondCoordLink)
            {
                _stillSecondCoordLink = false;
                return;
            }

            if (CameraDrag == false)
            {
                if (IsLinksAddingChecked)
                {
                    CameraDrag = false;
                    _stillSecondCoordLink = true;
                    var coordLink = DrawCoordLink(abscissa, ordinate, 0);
                    _lastAddedCoordLinkControl = coordLink;
                    _newCoordLink = true;
                    // Cleared here and set by choosing a plan; if the menu closes first,
                    // ContextMenuOnClosed removes this link again.
                    _coordPlanWasChoosed = false;
                    _selectedCoordLink = coordLink.LinkId;
                    coordLink.ContextMenu.IsOpen = true;
                    _secondCoordLinkFlag = false;

                    // по окончании добавления ссылки необходимо выйти из режима перетаскивания штырька
                    IsLinksAddingChecked = false;
                }
            }
        }

        /// <summary>
        /// When the cursor leaves the canvas, the link-placement marker is removed and the plan is
        /// saved. If the left button is still down with content in _myActiveCc, that control
        /// becomes the selection, and a size under 4 pixels is raised to 30.
        /// </summary>
        private void Canvas1_MouseLeave(object sender, MouseEventArgs e)
        {
            if (_lastCoordLink != null)
            {
                DrawingCanvas.Children.Remove(_lastCoordLink);
            }

            if ((e.LeftButton == MouseButtonState.Pressed) && (_myActiveCc != null) && (_myActiveCc.Content != null))
            {
                if (_myActiveCc.ActualHeight < 4)
                {
                    _myActiveCc.Height = 30;
                }
                if (_myActiveCc.ActualWidth < 4)
                {

                    _myActiveCc.Width = 30;
                }
                _currentUnderlinedObject = _myActiveCc;
                var shape = _myActiveCc.Content as Shape;
                if (shape != null)
                {
                    shape.IsHitTestVisible = false;
                }
                ClearUnderlying();
                UnderlineElement(_myActiveCc);
                _currentUnderlinedObject = _myActiveCc;
                var activeCameraCc = _myActiveCc as CameraContentControl;
                if (activeCameraCc != null)
                {
                    _selectedCamera = activeCameraCc.PlanElementId;
                    _camerasInPlanSelector.UnderlineCameraInTheTree(activeCameraCc.ChannelId);
                }
            }
            PlansConfigProcessor.SavePlan(_commonConfig.Plans[CurrentPlanNum], CurrentPlanImage, Convert.ToDouble(PlanHeight), Convert.ToDouble(PlanWidth), _commonConfig.Plans[CurrentPlanNum].Name);
        }

        /// <summary>
        /// Handles a camera dropped from the camera tree. The drag text is expected to start with
        /// "camera" followed by the element id, e.g. "camera12" gives 12. The camera is moved in
        /// the plan, its old control is removed, and it is drawn again in LoadMode so no new plan
        /// entry is made.
        /// </summary>
        private void Canvas1_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                var str = (string)e.Data.GetData(DataFormats.StringFormat);
                if (str.Contains("camera"))
                {
                    var cameraId = int.Parse(str.Substring(6));
                    var abscissa = e.GetPosition(DrawingCanvas).X;
                    var ordinata = e.GetPosition(DrawingCanvas).Y;
                    var currentPlan = _commonConfig.Plans[CurrentPlanNum];
                    currentPlan.CameraSetNewCoords(abscissa, ordinata, cameraId);
                    DrawingCanvas.Children.Remove((UIElement)_currentUnderlinedObject);
                    LoadMode = true;
                    // Both optional flags are true: the camera is redrawn without creating a new
                    // field-of-view quadrangle.
                    DrawCamera(abscissa, ordinata, currentPlan.GetCameraById(cameraId).channel_id, cameraId, true, true);
                    LoadMode = false;
                }
            }
        }

        /// <summary>
        /// Menu contents are built each time it opens (CoordLink_ContextMenu_Constructing); its Tag
        /// keeps the LinkId for that lookup.
        /// </summary>
        private void CoordLink_SetContextMenu(CoordLinkControl coordLinkControl)
        {

            coordLinkControl.ContextMenu = new ContextMenu
            {
                Name = "coordLinkContextMenu" + coordLinkControl.LinkId,
                Tag = coordLinkControl.LinkId,
                Style = StyleDictionary.DarkContextMenuStyle
            };
            coordLinkControl.ContextMenu.Opened += CoordLink_ContextMenu_Constructing;
            coordLinkControl.ContextMenu.Closed += ContextMenuOnClosed;
        }

        /// <summary>
        /// Runs when a link menu closes. A newly added link whose menu closed before a target plan
        /// was chosen is deleted. DeleteElement acts on _currentUnderlinedObject, so the link is
        /// made the selection first.
        /// </summary>
        private void ContextMenuOnClosed(object sender, RoutedEventArgs routedEventArgs)
        {
            if (!_coordPlanWasChoosed && _lastAddedCoordLinkControl != null)
            {
                _currentUnderlinedObject = _lastAddedCoordLinkControl;
                DeleteElement(_lastAddedCoordLinkControl);
            }
            _lastAddedCoordLinkControl = null;
            _coordPlanWasChoosed = true;
        }

        private void CoordLink_ClickOnContextMenuItem_CancelSecondLink(object sender)
        {
            _stillSecondCoordLink = false;
        }

        /// <summary>
        /// Before the distance dialog opens, the target plan index and the id of the link's other
        /// end are stored, so SetNewDistanceFromString writes the same distance to both ends.
        /// </summary>
        private void CoordLinkChangeDistance_Click(object sender)
        {
            _lastPlan = PlansCommonProcessor.GetPlansIndexById(_commonConfig.Plans[CurrentPlanNum].FindCoordLinkById(_selectedCoordLink).target_plan, _commonConfig.Plans);
            _selectedFirstCoordLink = _commonConfig.Plans[CurrentPlanNum].FindCoordLinkById(_selectedCoordLink).id2;
            BuildDistanceWindow();
        }

        /// <summary>
        /// Runs when a plan is chosen as a link's target. PreviewMouseDown tunnels through every
        /// enclosing menu item, so the id check keeps only the item that was clicked. The link is
        /// pointed at the chosen plan, the old target's matching end is dropped, the current plan
        /// is saved, and the editor switches to the target plan.
        /// </summary>
        private void CoordLink_ClickOnContextMenuItem(object sender, RoutedEventArgs routedEventArgs)
        {
            _coordPlanWasChoosed = true;
            _stillSecondCoordLink = true;
            var targetPlanId = ((MenuAction) sender).ChannelId;
            if (((MenuAction)routedEventArgs.Source).ChannelId != targetPlanId)
            {
                return;
            }
            McMessageBox.Show(this, Strings.Configurator.PlansImageEditor.MsgSetSecondLink, Strings.Configurator.PlansImageEditor.MsgAttention, McMessageBoxButton.Ok, MessageBoxType.Info);
            // If the link already pointed somewhere, its twin on the old target plan is removed
            // before the new target is set.
            if (_commonConfig.Plans[CurrentPlanNum].FindCoordLinkById(_selectedCoordLink).target_plan != Guid.Empty)
            {
                var oldCoordLink = _commonConfig.Plans[CurrentPlanNum].FindCoordLinkById(_selectedCoordLink);
                if (oldCoordLink != null)
                {
                    var oldPlanIndex = PlansCommonProcessor.GetPlansIndexById(oldCoordLink.target_plan, _commonConfig.Plans);
                    _commonConfig.Plans[oldPlanIndex].DeleteSecondCoordLink(_selectedCoordLink);
                }
            }
            // The target is set with the link's own id as a placeholder for the other end and
            // distance 0; Second_CoordLink_MouseLeftButtonDown later puts in the real id of the
            // other end.
            _commonConfig.Plans[CurrentPlanNum].SetPlanForCoordLink(_selectedCoordLink, targetPlanId, _selectedCoordLink, 0);
            CanvasInitialState();
            PlansConfigProcessor.SavePlan(_commonConfig.Plans[CurrentPlanNum], CurrentPlanImage, Convert.ToDouble(PlanHeight), Convert.ToDouble(PlanWidth), _commonConfig.Plans[CurrentPlanNum].Name);
            // Order matters: _lastPlan keeps the starting plan before CurrentPlanNum moves to the
            // target, and the two flags set after loading make the next canvas clicks place the
            // twin link.
            _lastPlan = CurrentPlanNum;
            CurrentPlanNum = PlansCommonProcessor.GetPlansIndexById(targetPlanId, _commonConfig.Plans);
            _plansEditor.LoadPlan(CurrentPlanNum, false, false);
            _secondCoordLinkFlag = true;
            _selectedFirstCoordLink = _selectedCoordLink;
        }

        /// <summary>
        /// Builds a link's menu each time it opens, after saving the plan. A link that already has
        /// a target gets a disabled "points onto" line, a change-distance item and a change-target
        /// submenu. A new or unlinked link instead lists the plans as items to pick from.
        /// </summary>
        private void CoordLink_ContextMenu_Constructing(object sender, RoutedEventArgs e)
        {
            _plansEditor.SavePlan();
            ContextMenu coordLinkContextMenu = ((ContextMenu)sender);
            coordLinkContextMenu.Items.Clear();
            var targetPlanGuid = _commonConfig.Plans[CurrentPlanNum].FindCoordLinkById((int)coordLinkContextMenu.Tag).target_plan;
            if (_newCoordLink == false)
            {
                if (targetPlanGuid != Guid.Empty)
                {
                    var targetPlanIndex = PlansCommonProcessor.GetPlansIndexById(targetPlanGuid, _commonConfig.Plans);
                    var pointetOntoThisPlan = new MenuAction(null)
                    {
                        Header = Strings.Configurator.PlansImageEditor.LinkPointetOnto + " \"" + _commonConfig.Plans[targetPlanIndex].Name + "\"",
                        IsEnabled = false
                    };
                    coordLinkContextMenu.Items.Add(pointetOntoThisPlan);
                    coordLinkContextMenu.Items.Add(new Separator());
                    var distanceThisPlan = new MenuAction(null)
                    {
                        Header = Strings.Configurator.PlansImageEditor.ChangeLinkDist + " (" + _commonConfig.Plans[CurrentPlanNum].FindCoordLinkById((int)coordLinkContextMenu.Tag).distance + ")",
                        Command = new RelayCommand(CoordLinkChangeDistance_Click)
                    };
                    coordLinkContextMenu.Items.Add(distanceThisPlan);
                    coordLinkContextMenu.Items.Add(new Separator());
                    // The submenu's ChannelId holds a plan id; the plan at index 0 is used as the
                    // root, and ContextMenuPlansChildren fills in its children.
                    var children = new MenuAction(null) { Header = Strings.Configurator.PlansImageEditor.ChangeTargetPlan, ChannelId = _commonConfig.Plans[0].Id };
                    coordLinkContextMenu.Items.Add(children);
                    ContextMenuPlansChildren(children);
                    return;
                }
            }
            _newCoordLink = false;
            // The top level lists the Children of the plan at index 0, and each entry is filled in
            // with its own child plans.
            for (int i = 0; i < _commonConfig.Plans[0].ChildrenCount; i++)
            {
                var index = PlansCommonProcessor.GetPlansIndexById((_commonConfig.Plans[0].Children[i]), _commonConfig.Plans);
                var planTargetsMenuAction = _commonConfig.Plans[index];
                var isTargetPlan = (planTargetsMenuAction.Id == _commonConfig.Plans[CurrentPlanNum].FindCoordLinkById(_selectedCoordLink).target_plan);
                var childContextMenu = new MenuAction(null)
                {
                    ChannelId = planTargetsMenuAction.Id,
                    Header = planTargetsMenuAction.Name
                };
                // A right arrow marks the plan the link now points to, a left arrow marks the plan
                // being edited.
                if (isTargetPlan || index == CurrentPlanNum)
                {
                    childContextMenu.PathImage = isTargetPlan
                        ? PathIconDictionary.GetTemplateByName("ArrowRight")
                        : PathIconDictionary.GetTemplateByName("ArrowLeft");
                    childContextMenu.PathBrush = StyleDictionary.LightGrayBrush;
                    childContextMenu.IsNeedAddPathImageToMenuAction = true;
                }
                if (index != CurrentPlanNum)
                {
                    childContextMenu.PreviewMouseDown += CoordLink_ClickOnContextMenuItem;
                }
                else
                {
                    // Choosing the current plan does not link; it only clears
                    // _stillSecondCoordLink.
                    childContextMenu.Command = new RelayCommand(CoordLink_ClickOnContextMenuItem_CancelSecondLink);
                }
                ((ContextMenu)sender).Items.Add(childContextMenu);
                ContextMenuPlansChildren(childContextMenu);
            }
        }

        /// <summary>
        /// Adds one menu item for each child of the plan whose id is in menuAction.ChannelId, going
        /// down the tree recursively. The current plan gets the left-arrow mark and no click
        /// handler, so a link cannot point at its own plan.
        /// </summary>
        private void ContextMenuPlansChildren(MenuAction menuAction)
        {
            var planIndex = PlansCommonProcessor.GetPlansIndexById(menuAction.ChannelId, _commonConfig.Plans);
            var plan = _commonConfig.Plans[planIndex];
            for (int i = 0; i < plan.ChildrenCount; i++)
            {
                var childPlanIndex = PlansCommonProcessor.GetPlansIndexById(plan.Children[i], _commonConfig.Plans);
                var childPlan = _commonConfig.Plans[childPlanIndex];
                var isTargetPlan = (childPlan.Id == _commonConfig.Plans[CurrentPlanNum].FindCoordLinkById(_selectedCoordLink).target_plan);
                var childContextMenu = new MenuAction(null)
                {
                    Header = childPlan.Name,
                    ChannelId = childPlan.Id
                };
                if (isTargetPlan || (childPlanIndex == CurrentPlanNum))
                {
                    childContextMenu.PathImage = isTargetPlan
                        ? PathIconDictionary.GetTemplateByName("ArrowRight")
                        : PathIconDictionary.GetTemplateByName("ArrowLeft");
                    childContextMenu.PathBrush = StyleDictionary.LightGrayBrush;
                    childContextMenu.IsNeedAddPathImageToMenuAction = true;
                }
                menuAction.Items.Add(childContextMenu);
                if (childPlanIndex != CurrentPlanNum)
                {
                    childContextMenu.PreviewMouseDown += CoordLink_ClickOnContextMenuItem;
                }
                ContextMenuPlansChildren(childContextMenu);
            }
        }

        /// <summary>
        /// Only the style and the camera model are set here; the items are added on first opening
        /// by CameraContextMenuOpening.
        /// </summary>
        private void Camera_SetContextMenu(CameraContentControl cameraCc, PlansCamera camera)
        {
            cameraCc.ContextMenu = new ContextMenu
                                    {
                                        Style = StyleDictionary.DarkContextMenuStyle,
                                        Tag = camera
                                    };
            cameraCc.ContextMenuOpening += CameraContextMenuOpening;
        }

        /// <summary>
        /// Flips the camera's field-of-view visibility in the model and updates the menu header. It
        /// then shows or hides every outline control and live image on the field-of-view layer that
        /// belongs to this channel.
        /// </summary>
        private void ShowCameraFieldOfViewMenuItemClick(object sender, EventArgs args)
        {
            ShowCameraFieldOfViewContextMenuAction showFieldOfViewContextMenuAction = (ShowCameraFieldOfViewContextMenuAction)sender;
            PlansCamera plansCamera = showFieldOfViewContextMenuAction.Camera;
            var plansCameraFieldOfViewIsVisible = !plansCamera.CameraFieldOfView.IsVisible;
            var header = FieldOfViewVisibilityStateToHeaderDictionary[plansCameraFieldOfViewIsVisible];
            showFieldOfViewContextMenuAction.Header = header;
            plansCamera.CameraFieldOfView.IsVisible = plansCameraFieldOfViewIsVisible;
            var visibility = plansCameraFieldOfViewIsVisible ? Visibility.Visible : Visibility.Collapsed;
            foreach (var uiElement in CamerasFieldOfViewContainer.Children)
            {
                CameraFieldOfViewControl fieldOfViewControl = uiElement as CameraFieldOfViewControl;
                if (fieldOfViewControl != null && fieldOfViewControl.ChannelId == plansCamera.channel_id)
                {
                    fieldOfViewControl.Visibility = visibility;
                }
                FieldOfViewImage fieldOfViewImage = uiElement as FieldOfViewImage;
                if (fieldOfViewImage != null && fieldOfViewImage.ChannelId == plansCamera.channel_id)
                {
                    fieldOfViewImage.Visibility = visibility;
                }
            }
        }

        /// <summary>
        /// Builds a menu tree of the channel hierarchy for switching a camera's channel, showing
        /// only channels the user may access. A breadth-first pass creates an item for each object
        /// and adds allowed channels; a later pass removes branches that contain no allowed
        /// channel.
        /// </summary>
        private MenuAction GetChannelsTreeContextMenuItem()
        {
            var selectChannelItem = new MenuAction(null)
                                    {
                                        Header = Localization.Strings.GUI.MonitoringGrid.SelectChannelItem
                                    };

            Queue<SecObject> que = new Queue<SecObject>();
            // Kept in step with que: each item in it is the menu item created for the object at
            // the same place in que.
            Queue<ItemsControl> itemsCtrlQue = new Queue<ItemsControl>();
            que.Enqueue(_commonConfig.ChannelsConfig.RootSecObject);
            itemsCtrlQue.Enqueue(selectChannelItem);

            // Holds the menu items in breadth-first order, with the root item first, so popping
            // handles deeper levels before their parents.
            Stack<ItemsControl> routeStack = new Stack<ItemsControl>();
            var isFilledStackFirst = true;

            // True for an object that has an allowed channel itself or in any branch below it.
            var isCheckedItem = new Dictionary<SecObject, bool>();
            var items = new Dictionary<SecObject, ItemsControl>();

            while (que.Count > 0)
            {
                var currentItem = que.Dequeue();
                var currentParent = itemsCtrlQue.Dequeue();

                foreach (var childObject in currentItem.childObjects)
                {
                    que.Enqueue(childObject);

                    var childSObj = CmAddSecObject(currentParent, childObject);
                    itemsCtrlQue.Enqueue(childSObj);                    

                    if (isFilledStackFirst)
                    {
                        routeStack.Push(currentParent);
                        isFilledStackFirst = false;
                    }
                    routeStack.Push(childSObj);
                }
                // items maps each object to its own menu item, because currentParent is the item
                // made for currentItem.
                isCheckedItem[currentItem] = false;
                items[currentItem] = currentParent;

                foreach (var channel in currentItem.channels)
                {
                    if (_plansEditor.IsAllowedThisChannel(channel, _authorizedUser))
                    {
                        CmAddChannel(currentParent, channel);
                        isCheckedItem[currentItem] = true;
                    }
                }
            }
            // Popping in reverse breadth-first order handles children before parents, so a flag
            // set on a child reaches its parent before the parent is checked. The item left at the
            // bottom is the root item, whose DataContext is not a SecObject.
            while (routeStack.Count > 1)
            {
                var parentLevel = routeStack.Pop();
                var parentLevelSecObject = (SecObject)parentLevel.DataContext;
                foreach (var childObject in parentLevelSecObject.childObjects)
                {
                    if (isCheckedItem[childObject])
                    {
                        isCheckedItem[parentLevelSecObject] = true;
                    }
                    else
                    {
                        parentLevel.Items.Remove(items[childObject]);
                    }
                }
            }
            // The root item has no DataContext object, so its children are checked against
            // RootSecObject directly.
            if (routeStack.Count > 0)
            {
                var parentLevel = routeStack.Pop();
                var parentLevelSecObject = _commonConfig.ChannelsConfig.RootSecObject;
                foreach (var childObject in parentLevelSecObject.childObjects)
                {
                    if (isCheckedItem[childObject])
                    {
                        isCheckedItem[parentLevelSecObject] = true;
                    }
                    else
                    {
                        parentLevel.Items.Remove(items[childObject]);
                    }
                }
            }

            return selectChannelItem;
            
        }

        /// <summary>
        /// Opens the live popup 50 pixels to the right of the camera's canvas position; the canvas
        /// offset is used as a position relative to this editor.
        /// </summary>
        private void CameraContextMenuShowVideo_Click(object sender)
        {
            var ma = (MenuAction) sender;
            var parentControl = ((ContextMenu) ma.Parent).PlacementTarget;
            double abscissa = Canvas.GetLeft(parentControl) + 50;
            double ordinata = Canvas.GetTop(parentControl);
            var point = new Point(abscissa, ordinata);
            ShowChannel(ma.ChannelId, point);
        }

        /// <summary>
        /// Switches the selected camera to another channel. If that channel is not yet on the plan,
        /// the same control is simply rebound. Otherwise, after a yes answer, both cameras are
        /// removed and one camera with the new channel is added at the old position with the old
        /// field of view, then the plan is reloaded.
        /// </summary>
        private void Camera_ClickOnSwitchToChannelContextMenuItem(object sender)
        {
            var ma = (MenuAction)sender;
            var container = (CameraContentControl)_currentUnderlinedObject;
            var newChannelId = ma.ChannelId;

            var camera = _currentPlan.GetCameraById(container.ChannelId);            
            var anotherCamera = _currentPlan.GetCameraById(newChannelId);
            // Looked up before ChannelId is reassigned, so it describes the channel the camera had
            // when the command started; real-time preview is started for that channel at the end.
            var channelDescription = _commonConfig.ChannelsConfig.SecChannels.First(channel => channel.Id == container.ChannelId);
            if (anotherCamera == null)
            {
                container.ChannelId = newChannelId;
                _commonConfig.Plans[CurrentPlanNum].SetChannelForCamera(_selectedCamera, newChannelId);
                _camerasInPlanSelector.UnderlineCameraInTheTree(newChannelId);
            }
            else
            {
                var showRewriteCamera = McMessageBox.Show(this, Strings.Configurator.PlansEditor.CameraAlreadyOnThePlan, Strings.Common.DialogTitle,
                    McMessageBoxButton.YesNo, MessageBoxType.Question);
                if (showRewriteCamera == MessageBoxResult.Yes)
                {
                    var anotherContainer = DrawingCanvas.Children.OfType<CameraContentControl>().First(c => c.ChannelId == newChannelId);
                    DrawingCanvas.Children.Remove(anotherContainer);
                    RemoveCamera(anotherCamera.channel_id);
                    DrawingCanvas.Children.Remove(container);
                    RemoveCamera(container.ChannelId);

                    _commonConfig.Plans[CurrentPlanNum].AddCamera(camera.abscissa, camera.ordinata, _currentPlan.Id, newChannelId, camera.CameraFieldOfView);
                    _plansEditor.LoadPlan(CurrentPlanNum, true, true);
                }

                
            }
            _fieldOfViewDisplayLogic.ImagesController = _planImagesController;
            _fieldOfViewDisplayLogic.StartRealTime(_currentPlan.Id, channelDescription);
        }

        /// <summary>
        /// The object is stored as DataContext so GetChannelsTreeContextMenuItem can match the menu
        /// item back to its object when pruning.
        /// </summary>
        protected ItemsControl CmAddSecObject(ItemsControl parItem, SecObject childSobj)
        {
            var secObjMA = new MenuAction(null)
            {
                Header = childSobj.Name,
                IsCheckable = false,
                DataContext = childSobj
            };
            parItem.Items.Add(secObjMA);
            return secObjMA;
        }

        protected void CmAddChannel(ItemsControl parItem, SecChannel channel)
        {
            var channelMA = new MenuAction(null)
            {
                Header = channel.Name,
                ChannelId = channel.Id,
                IsCheckable = false,
                Command = new RelayCommand(Camera_ClickOnSwitchToChannelContextMenuItem)
            };
            parItem.Items.Add(channelMA);
        }

        /// <summary>
        /// Fills the camera menu once: the handler unsubscribes itself, so later openings reuse the
        /// items. The items are show video, a separator, the channel-switch tree and the
        /// field-of-view toggle, whose header reflects the camera's current visibility.
        /// </summary>
        private void CameraContextMenuOpening(object sender, RoutedEventArgs e)
        {
            CameraContentControl cameraCc = (CameraContentControl)sender;
            cameraCc.ContextMenuOpening -= CameraContextMenuOpening;
            if (cameraCc.ContextMenu == null)
            {
                return;
            }
            var plansCamera = (PlansCamera)cameraCc.ContextMenu.Tag;
            if (_commonConfig == null)
            {
                return;
            }
            var showVideo = new MenuAction(null)
            {
                Header = Strings.Configurator.PlansImageEditor.CMShowVideo,
                ChannelId = cameraCc.ChannelId,
                Command = new RelayCommand(CameraContextMenuShowVideo_Click)
            };
            cameraCc.ContextMenu.Items.Add(showVideo);
            cameraCc.ContextMenu.Items.Add(new Separator());
            var channelsTreeContextMenu = GetChannelsTreeContextMenuItem();
            cameraCc.ContextMenu.Items.Add(channelsTreeContextMenu);
            var header = FieldOfViewVisibilityStateToHeaderDictionary[plansCamera.CameraFieldOfView.IsVisible];
            var showCameraFieldOfView = new ShowCameraFieldOfViewContextMenuAction()
                                        {
                                            Header = header,
                                            Camera = plansCamera
                                        };
            cameraCc.ContextMenu.Items.Add(showCameraFieldOfView);
            showCameraFieldOfView.Click += ShowCameraFieldOfViewMenuItemClick;
            var menuItem2 = new MenuAction(null) { Header = Strings.Configurator.PlansImageEditor.DeleteCamera };
            menuItem2.Click += (o, args) =>
                                    {
                                        DeleteElement(cameraCc);
                                    };

        }

        /// <summary>
        /// Removes the selected element (_currentUnderlinedObject), not the argument, from both the
        /// plan model and the canvas, then raises ElementDeleted. A link's twin on its target plan
        /// is deleted with it.
        /// </summary>
        private void DeleteElement(object element)
        {
            if (_currentUnderlinedObject == null)
            {
                return;
            }

            var coordLink = _currentUnderlinedObject as CoordLinkControl;
            if (coordLink != null)
            {
                var coordLinkControlLinkId = coordLink.LinkId;
                var second = PlansCommonProcessor.GetPlansIndexById(_commonConfig.Plans[CurrentPlanNum].FindCoordLinkById(coordLinkControlLinkId).target_plan,
                                                                    _commonConfig.Plans);
                _commonConfig.Plans[second].DeleteSecondCoordLink(coordLinkControlLinkId);
                _commonConfig.Plans[CurrentPlanNum].DeleteCoordLink(coordLinkControlLinkId);
            }

            var camera = _currentUnderlinedObject as CameraContentControl;
            // The canvas check skips a camera control that was selected but has already been taken
            // off the canvas.
            if (camera != null && DrawingCanvas.Children.Contains(camera))
            {
                RemoveCamera(camera.ChannelId);
            }

            var sensorOrRelay = _currentUnderlinedObject as InputOutputControl;
            if (sensorOrRelay != null)
            {
                // Both lists are tried; the `as` cast gives null for the type the control does not
                // hold.
                _commonConfig.Plans[CurrentPlanNum].Sensors.Remove(sensorOrRelay.PlansUserControl as PlansCameraSensor);
                _commonConfig.Plans[CurrentPlanNum].Relays.Remove(sensorOrRelay.PlansUserControl as PlansCameraRelay);
            }

            var element2Remove = _currentUnderlinedObject as UIElement;
            if(element2Remove != null)
            {

            DrawingCanvas.Children.Remove(element2Remove);
            OnElementDeleted(element2Remove);
            _currentUnderlinedObject = null;
            }
        }

        /// <summary>
        /// Drops a camera from the current plan and removes its field-of-view quadrangle and every
        /// live image for its channel. The images are copied with ToArray first, so the loop does
        /// not go through the collection it is changing.
        /// </summary>
        public void RemoveCamera(Guid channelId)
        {
            _commonConfig.Plans[CurrentPlanNum].DeleteCamera(channelId);

            CameraFovToEditableQuadConnector fovToEditableQuadConnector;
            if (_fovToeditableQuadDict.TryGetValue(channelId, out fovToEditableQuadConnector))
            {
                CamerasFieldOfViewContainer.Children.Remove(fovToEditableQuadConnector.EditableQuadrangle);
                _fovToeditableQuadDict.Remove(channelId);
            }
            var currentChannelFovImages =
                CamerasFieldOfViewContainer.Children.OfType<FieldOfViewImage>().Where(i => i.ChannelId == channelId).ToArray();
            foreach (var fieldOfViewImage in currentChannelFovImages)
            {
                CamerasFieldOfViewContainer.Children.Remove(fieldOfViewImage);
            }
        }

        public event EventHandler ElementDeleted;
        protected virtual void OnElementDeleted(UIElement element)
        {
            EventHandler handler = ElementDeleted;
            if (handler != null)
            {
                handler(this, new EventArg<UIElement>(element));
            }
        }

        /// <summary>
        /// Marks an element as selected. ContentControls go through Selector.IsSelected; a link
        /// also gets a thick rounded outline and becomes _selectedCoordLink. Any other sender is
        /// cast to Rectangle, and if its Name contains "coord" its Tag is read as a link id.
        /// </summary>
        private void UnderlineElement(object sender)
        {
            var contentControl = sender as ContentControl;
            if (contentControl != null)
            {
                Selector.SetIsSelected(contentControl, true);

                var camera = contentControl as CameraContentControl;
                if(camera != null)
                {
                    _selectedCamera = camera.PlanElementId;
                    _camerasInPlanSelector.UnderlineCameraInTheTree(camera.ChannelId);
                }
                var coordLink = contentControl as CoordLinkControl;
                if (coordLink != null)
                {
                    var rect = (Rectangle)contentControl.Content;
                    rect.StrokeThickness = 3;
                    rect.Stroke = Brushes.Chocolate;
                    rect.RadiusY = rect.RadiusX = 10;
                    _selectedCoordLink = coordLink.LinkId;
                }
            }
            else
            {
                var re = (Rectangle)sender;
                re.StrokeThickness = 3;
                re.Stroke = Brushes.Chocolate;
                var re2 = re;
                re2.RadiusY = re2.RadiusX = 10;

                if (re.Name.Contains("coord"))
                {
                    _selectedCoordLink = int.Parse((((Rectangle)sender).Tag).ToString());
                }
            }
            _currentUnderlinedObject = sender;

        }

        /// <summary>
        /// Undoes UnderlineElement for a ContentControl selection by removing the outline from its
        /// rectangle and clearing IsSelected. Selections of other kinds are left as they are.
        /// </summary>
        private void ClearUnderlying()
        {
            if (_currentUnderlinedObject is ContentControl)
            {
                Rectangle rect = ((ContentControl)_currentUnderlinedObject).Content as Rectangle;
                if (rect != null)
                {
                    rect.RadiusX = rect.RadiusY = 0;
                    rect.StrokeThickness = 0;
                }
                Selector.SetIsSelected((_currentUnderlinedObject as ContentControl), false);
            }
        }

        /// <summary>
        /// Stops placing a link's second end: removes the marker and the last link on the starting
        /// plan, which is expected to be the one just added. Without a marker or an active flow it
        /// does nothing.
        /// </summary>
        public void CancelSecondCoordLink()
        {
            if (_lastCoordLink != null && _secondCoordLinkFlag)
            {
                if (_secondCoordLinkFlag)
                {
                    DrawingCanvas.Children.Remove(_lastCoordLink);
                    _commonConfig.Plans[_lastPlan].coord_links.RemoveAt(_commonConfig.Plans[_lastPlan].CoordLinksCount - 1);
                }
                _secondCoordLinkFlag = false;
                _stillSecondCoordLink = false;
                _lastCoordLink = null;
            }
            
        }

        private void PlanElement_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClearUnderlying();
            UnderlineElement(sender);
        }

        private void ExampleRectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClearUnderlying();
            UnderlineElement(sender);
            _rectangleLeftButtonEvent = true;
        }

        /// <summary>
        /// Places the second end of a link on the target plan. Both ends get each other's plan id
        /// and link id, the distance dialog opens, and the editor returns to the starting plan. The
        /// dialog opens before CurrentPlanNum is switched back, because it reads the new link on
        /// the current plan.
        /// </summary>
        private void Second_CoordLink_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_lastCoordLink != null)
            {
                DrawingCanvas.Children.Remove(_lastCoordLink);
            }
            double abscissa = e.GetPosition(DrawingCanvas).X;
            double ordinate = e.GetPosition(DrawingCanvas).Y;
            var coordLink = DrawCoordLink(abscissa, ordinate, 0);
            _selectedCoordLink = coordLink.LinkId;
            var currentPlan = _commonConfig.Plans[_lastPlan];
            var secondPlan = _commonConfig.Plans[CurrentPlanNum];
            secondPlan.SetPlanForCoordLink(_selectedCoordLink, currentPlan.Id, _selectedFirstCoordLink, 0);
            currentPlan.SetPlanForCoordLink(_selectedFirstCoordLink, secondPlan.Id, _selectedCoordLink, 0);
            BuildDistanceWindow();
            _secondCoordLinkFlag = false;
            CurrentPlanNum = _lastPlan;
            _plansEditor.LoadPlan(_lastPlan, false, false);
        }

        private void Second_CoordLink_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            CancelSecondCoordLink();
        }

        /// <summary>
        /// Opens a modal distance dialog prefilled with the selected link's distance. The handler
        /// is attached only while the dialog is open, so a stale window is never closed later.
        /// </summary>
        private void BuildDistanceWindow()
        {
            var w = new McStyledWindow
            {
                SizeToContent = SizeToContent.WidthAndHeight,
                Title = Strings.Configurator.PlansImageEditor.Distance,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = AncestorHelper.FindAncestor<Window>(this)
            };

            WindowStyleDependencyObject.SetIsSmallTitle(w, true);
            WindowStyleDependencyObject.SetMinimizeEnabled(w, false);

            var distanceRequestcontrol = new DistanceRequestControl
            {
                DistanceString = _commonConfig.Plans[CurrentPlanNum].FindCoordLinkById(_selectedCoordLink).distance.ToString()
            };
            w.Content = distanceRequestcontrol;
            Action handler = () => ChangeDistance(w, distanceRequestcontrol);
            distanceRequestcontrol.DistanceChanging += handler;
            w.ShowDialog();
            distanceRequestcontrol.DistanceChanging -= handler;
        }

        private void ChangeDistance(McStyledWindow window, DistanceRequestControl distanceRequestControl)
        {
            window.Close();
            SetNewDistanceFromString(distanceRequestControl.DistanceString);
        }

        /// <summary>
        /// Parses a distance and stores it on both ends of the link. Dots and commas both become
        /// the culture's decimal separator, and an empty string or one starting with it gets a
        /// leading zero: ".5" gives 0.5, "" gives 0. Text that still fails to parse, e.g.
        /// "1.234,5", leaves both distances unchanged.
        /// </summary>
        private void SetNewDistanceFromString(string distanceText)
        {
            try
            {
                char decSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                distanceText = distanceText.Replace('.', decSep);
                distanceText = distanceText.Replace(',', decSep);

                if (distanceText.Length == 0 || distanceText[0].Equals(decSep))
                {
                    distanceText = "0" + distanceText;
                }
                _commonConfig.Plans[CurrentPlanNum].SetPlanForCoordLink(_selectedCoordLink, _commonConfig.Plans[_lastPlan].Id, _selectedFirstCoordLink, Convert.ToDouble(distanceText));
                _commonConfig.Plans[_lastPlan].SetPlanForCoordLink(_selectedFirstCoordLink, _commonConfig.Plans[CurrentPlanNum].Id, _selectedCoordLink, Convert.ToDouble(distanceText));
            }
            catch (System.TypeAccessException ext)
            {
                //ignore
            }
            catch (System.FormatException exc)
            {
                //ignore
            } 
        }

        /// <summary>
        /// Builds the icon grid: the icon in an auto-sized first row, then a translucent rounded
        /// rectangle and the name label in an auto-height second row. DrawSensor and DrawRelay
        /// reach the icon at Children[0] and the label at Children[2], so the order of Add calls
        /// must stay. A width or height under 1 becomes 100 or 50 in the model.
        /// </summary>
        private Grid CreateSensorOrRelayGrid(PlansUserControl element, UIElement path)
        {
            var defaultPlansElementWidth = 100;
            var defaultPlansElementHeight = 50;
            if (element.width < 1)
                element.width = defaultPlansElementWidth;
            if (element.height < 1)
                element.height = defaultPlansElementHeight;

            var label = new Label
            {
                Content = element.Name,
                HorizontalAlignment = HorizontalAlignment.Center,
                FontWeight = FontWeights.Bold
            };
            var cameraGrid = new Grid { RowDefinitions = { new RowDefinition() } };
            var row2 = new RowDefinition { Height = GridLength.Auto };
            cameraGrid.RowDefinitions.Add(row2);
            var rect = new Rectangle
            {
                Fill = StyleDictionary.GrayBrush,
                Opacity = 0.3,
                IsHitTestVisible = false,
                RadiusX = 5,
                RadiusY = 5
            };
            var viewBox = new Viewbox { Child = path, IsHitTestVisible = false };
            cameraGrid.Children.Add(viewBox);
            cameraGrid.Children.Add(rect);
            cameraGrid.Children.Add(label);
            Grid.SetRow(rect, 1);
            Grid.SetRow(label, 1);
            return cameraGrid;
        }

        /// <summary>
        /// Puts a sensor or relay on the canvas centered on its stored coordinates, rotated to its
        /// whole-degree angle and drawn above the plan. Leaving it or losing focus writes its
        /// position back through PlanElementSetNewParameters.
        /// </summary>
        private ContentControl CreateDrawElementForSensorOrRelay(PlansUserControl element, UIElement path)
        {  
            var cameraGrid = CreateSensorOrRelayGrid(element, path);         
            var rotateTransform = new RotateTransform
            {
                Angle = Math.Round(element.angle, 0)
            };
            var planElement =
                new InputOutputControl
                {
                    Style = (Style)Resources["DesignerItemStyle"],
                    RenderTransform = rotateTransform,
                    Width = element.width,
                    Height = element.height,
                    PlansUserControl = element,
                    Content = cameraGrid,
                    Tag = element
                };

            planElement.PreviewMouseLeftButtonDown += myActiveContentControl_MouseLeftButtonDown;
            // Subscribed on the shared _myActiveCc, not on planElement; ClearObj removes this
            // subscription when it replaces that control.
            _myActiveCc.PreviewMouseLeftButtonUp += myCC_PreviewMouseLeftButtonUp;
            planElement.MouseRightButtonDown += PlanElement_MouseRightButtonDown;
            planElement.MouseLeave += planElement_MouseLeave;
            planElement.LostFocus += PlanElementSetNewParameters;
            planElement.MouseLeave += PlanElementSetNewParameters;
            DrawingCanvas.Children.Add(planElement);
            Selector.SetIsSelected(planElement, false);
            Canvas.SetLeft(planElement, element.abscissa - planElement.Width / 2);
            Canvas.SetTop(planElement, element.ordinata - planElement.Height / 2);
            Panel.SetZIndex(planElement, int.MaxValue);

            return planElement;
        }

        /// <summary>
        /// Writes the size, center and angle of a moved sensor or relay back to its model and saves
        /// the plan, but only when the selection is a sensor or relay on the same channel. The
        /// center is truncated: left 50 and width 100 give abscissa 100.
        /// </summary>
        private void PlanElementSetNewParameters(object sender, RoutedEventArgs routedEventArgs)
        {
            if (!(_currentUnderlinedObject is InputOutputControl))
            {
                return;
            }
            InputOutputControl element = (InputOutputControl)sender;
            InputOutputControl currentElement = (InputOutputControl)_currentUnderlinedObject;
            PlansUserControl planControl = element.PlansUserControl;
            PlansUserControl planCurrentControl = currentElement.PlansUserControl;
            if (planControl.ChannelId != planCurrentControl.ChannelId)
            {
                return;
            }
            double left = Canvas.GetLeft(element);
            double top = Canvas.GetTop(element);
            double angle = ((RotateTransform)currentElement.RenderTransform).Angle;
            planControl.width = element.Width;
            planControl.height = element.Height;
            planControl.abscissa = (int)(left + (planControl.width / 2));
            planControl.ordinata = (int)(top + (planControl.height / 2));
            planControl.angle = angle;

            PlansConfigProcessor.SavePlan(_commonConfig.Plans[CurrentPlanNum], CurrentPlanImage, Convert.ToDouble(PlanHeight), Convert.ToDouble(PlanWidth), _commonConfig.Plans[CurrentPlanNum].Name);
        }

        /// <summary>
        /// New sensors and relays start at the center of the canvas.
        /// </summary>
        private PlansCameraSensor CreateSensor(string name, Guid channelId, int inputNumber)
        {
            return _commonConfig.Plans[CurrentPlanNum].CreateSensor(DrawingCanvas.ActualWidth / 2, DrawingCanvas.ActualHeight / 2, _commonConfig.Plans[CurrentPlanNum].Id, channelId, name, inputNumber);                                                                                        
        }

        private PlansCameraRelay CreateRelay(string name, Guid channelId, int inputNumber)
        {
            return _commonConfig.Plans[CurrentPlanNum].CreateRelay(DrawingCanvas.ActualWidth / 2, DrawingCanvas.ActualHeight / 2, _commonConfig.Plans[CurrentPlanNum].Id, channelId, name, inputNumber);
        }

        /// <summary>
        /// Draws a sensor. A left double-click opens the settings dialog and applies the new name,
        /// channel and input number to the model and label. A right double-click toggles a
        /// highlighted icon; that state lives only in this closure and is not saved.
        /// </summary>
        public void DrawSensor(PlansCameraSensor sensor)
        {
            var path = new Path
            {
                Data = _sensorBrush.Data,
                Fill = _sensorBrush.Fill,
                Stretch = Stretch.Uniform
            };
            var planElement = CreateDrawElementForSensorOrRelay(sensor, path);
            planElement.Name = "sensor";
            var state = false;
            planElement.MouseDoubleClick += (s, a) =>
                                                {
                                                    if (a.ChangedButton == MouseButton.Left)
                                                    {
                                                        var name = sensor.Name;
                                                        var channelId = sensor.ChannelId;
                                                        var inputNumber = sensor.InputNumber;
                                                        if (SensorOrRelayToCameraBinderHelper.ShowAdjustingDialog(
                                                            this, _chConf, ElementTypeToAdjust.Sensor, ref name, ref channelId, ref inputNumber))
                                                        {
                                                            sensor.Name = name;
                                                            sensor.ChannelId = channelId;
                                                            sensor.InputNumber = inputNumber;
                                                            ((Label)((Grid)planElement.Content).Children[2]).Content = name;
                                                        }
                                                    }
                                                    else if (a.ChangedButton == MouseButton.Right)
                                                    {
                                                        state = !state;
                                                        var sensorIcon = new Path
                                                        {
                                                            Data = _sensorBrush.Data,                                                            
                                                            Fill = state ? StyleDictionary.BlueBrushForMouseOver : StyleDictionary.DarkGrayBrush,
                                                            Stretch = Stretch.Uniform
                                                        };
                                                        ((Viewbox)((Grid)planElement.Content).Children[0]).Child = sensorIcon;
                                                    }
                                                };
        }

        /// <summary>
        /// Same as DrawSensor for a relay. The right double-click toggle also swaps the icon for
        /// the active-relay shape.
        /// </summary>
        public void DrawRelay(PlansCameraRelay relay)
        {
            var path = new Path
            {
                Data = _relayBrush.Data,
                Fill = _relayBrush.Fill,
                Stretch = Stretch.Uniform
            };
            var planElement = CreateDrawElementForSensorOrRelay(relay, path);
            planElement.Name = "relay";
            var state = false;
            planElement.MouseDoubleClick += (s, a) =>
            {
                if (a.ChangedButton == MouseButton.Left)
                {
                    var name = relay.Name;
                    var channelId = relay.ChannelId;
                    var outputNumber = relay.OutputNumber;
                    if (SensorOrRelayToCameraBinderHelper.ShowAdjustingDialog(
                        this, _chConf, ElementTypeToAdjust.Relay, ref name, ref channelId, ref outputNumber))
                    {
                        relay.Name = name;
                        relay.ChannelId = channelId;
                        relay.OutputNumber = outputNumber;
                        ((Label)((Grid)planElement.Content).Children[2]).Content = name;
                    }
                }
                else if (a.ChangedButton == MouseButton.Right)
                {
                    state = !state;
                    var relayIcon = new Path
                    {
                        Data = state ? _activeRelay : _relayBrush.Data,                        
                        Fill = state ? StyleDictionary.BlueBrushForMouseOver : StyleDictionary.DarkGrayBrush,
                        Stretch = Stretch.Uniform
                    };
                    ((Viewbox)((Grid)planElement.Content).Children[0]).Child = relayIcon;
                }
            };
        }

        /// <summary>
        /// Draws a 35x35 camera centered on (abs, ord). When LoadMode is false, the camera is first
        /// added to the plan and planElementId is replaced by the new entry's id. If the channel no
        /// longer exists, the stored camera is deleted from the plan during load and nothing is
        /// drawn.
        /// </summary>
        public void DrawCamera(double abs, double ord, Guid channelId, int planElementId, bool replaceOldCamera = false, bool dontDrawFieldOfView = false)
        {
            var secChannel = _commonConfig.ChannelsConfig.GetChannel(channelId);
            var currentPlan = _commonConfig.Plans[CurrentPlanNum];
            if (secChannel != null)
            {
                var newPlanControl = false;
                if (!LoadMode)
                {
                    currentPlan.AddCamera(abs, ord, currentPlan.Id, channelId);
                    planElementId = currentPlan.cameras.Last().id;
                    newPlanControl = true;
                }
                var plansCamera = currentPlan.GetCameraById(planElementId);
                if (!dontDrawFieldOfView)
                {
                    AddCameraFieldOfView(plansCamera, newPlanControl);
                }
                var rotateTransform = new RotateTransform
                                        {
                                            Angle = Math.Round(plansCamera.angle, 0)
                                        };
                // Any rotation change is written to the model through CameraAngleChanged.
                rotateTransform.Changed += CameraAngleChanged;
                var camPan = new CameraContentControl(secChannel.IsPTZ)
                {
                    Style = (Style)Resources["DesignerItemStyle"],
                    ChannelId = channelId,
                    PlanElementId = planElementId,
                    ToolTip = secChannel.Name,
                    RenderTransform = rotateTransform,
                    Width = 35,
                    Height = 35
                };
                DrawingCanvas.Children.Add(camPan);
                camPan.PreviewMouseLeftButtonDown += myActiveContentControl_MouseLeftButtonDown;
                camPan.MouseRightButtonDown += PlanElement_MouseRightButtonDown;
                camPan.MouseDoubleClick += camCC_MouseDoubleClick;
                camPan.MouseLeave += planElement_MouseLeave;
                camPan.LostFocus += camCC_SetNewParameters;
                camPan.MouseLeave += camCC_SetNewParameters;
                Selector.SetIsSelected(camPan, false);
                Camera_SetContextMenu(camPan, plansCamera);

                Canvas.SetLeft(camPan, abs - camPan.Width / 2);
                Canvas.SetTop(camPan, ord - camPan.Height / 2);
                Panel.SetZIndex(camPan, int.MaxValue);
            }
            else if (LoadMode)
            {
                currentPlan.DeleteCamera(planElementId);
            }
        }

        /// <summary>
        /// Writes the angle to the model of the selected camera, not the transform's owner. It
        /// assumes the selection is a camera, since a rotation usually comes from dragging the
        /// selected one.
        /// </summary>
        private void CameraAngleChanged(object sender, EventArgs eventArgs)
        {
            var container = (CameraContentControl) _currentUnderlinedObject;
            var transform = (RotateTransform)container.RenderTransform;
            var planElementId = container.PlanElementId;
            _commonConfig.Plans[CurrentPlanNum].GetCameraById(planElementId).angle = transform.Angle;
        }

        /// <summary>
        /// Creates the editable quadrangle and the live preview image for a camera's field of view,
        /// both with the camera's current visibility. Only a newly placed camera starts in editing
        /// mode with real-time preview; a previous entry for the same channel is overwritten.
        /// </summary>
        private void AddCameraFieldOfView(PlansCamera camera, bool isNewFieldOfView)
        {
            var quadrangle = FieldOfViewUtils.CreateEdittableQuadrangle(camera);
            quadrangle.IsEditingEnabled = isNewFieldOfView;
            var visibility = camera.CameraFieldOfView.IsVisible ? Visibility.Visible : Visibility.Collapsed;
            quadrangle.Visibility = visibility;
            ClearAllCamerasFieldOfViewsEditing();
            if (isNewFieldOfView)
            {
                _fieldOfViewDisplayLogic.ImagesController = _planImagesController;
                var channelDescription = _commonConfig.ChannelsConfig.SecChannels.
                    First(channel => channel.Id == camera.channel_id);
                _fieldOfViewDisplayLogic.StartRealTime(_currentPlan.Id, channelDescription);
            }
            var fovToEditableQuadConnector = new CameraFovToEditableQuadConnector(camera, quadrangle);
            _fovToeditableQuadDict[camera.channel_id] = fovToEditableQuadConnector;
            CamerasFieldOfViewContainer.Children.Add(quadrangle);
            var fieldOfViewRtImage = new FieldOfViewImage
            {
                ChannelId = camera.channel_id,
                ProviderId = RtFieldOfViewPictureProvider.PictureProviderId,
                Opacity = 0.4,
                Visibility = visibility
            };
            CamerasFieldOfViewContainer.Children.Add(fieldOfViewRtImage);
        }

        /// <summary>
        /// Stops every real-time field-of-view provider and makes all quadrangles read-only, so at
        /// most one camera's field of view can be edited at a time.
        /// </summary>
        private void ClearAllCamerasFieldOfViewsEditing()
        {
            if (_fieldOfViewDisplayLogic != null)
            {
                _fieldOfViewDisplayLogic.StopAllProviders();
            }
            foreach (var editableQuadrangle in CamerasFieldOfViewContainer.Children.OfType<EditableQuadrangle>())
            {
                editableQuadrangle.IsEditingEnabled = false;
            }
        }

        /// <summary>
        /// Writes a moved or rotated camera's center and angle back to the plan and saves it, but
        /// only when the camera is also the selection. Center is left plus half the width: left
        /// 82.5 and width 35 give 100.
        /// </summary>
        private void camCC_SetNewParameters(object sender, RoutedEventArgs e)
        {
            if (!(_currentUnderlinedObject is CameraContentControl))
            {
                return;
            }
            var currentContainer = (CameraContentControl)sender;
            var container = (CameraContentControl)_currentUnderlinedObject;
            if (container == null || currentContainer == null || currentContainer.ChannelId != container.ChannelId)
            {
                return;
            }
            var planElementId = container.PlanElementId;
            var currentPlan = _commonConfig.Plans[CurrentPlanNum];
            var angle = ((RotateTransform)container.RenderTransform).Angle;
            var left = Canvas.GetLeft(currentContainer);
            var top = Canvas.GetTop(currentContainer);
            currentPlan.CameraSetNewCoords(left + (container.Width / 2), top + (container.Height / 2), planElementId);
            _commonConfig.Plans[CurrentPlanNum].GetCameraById(planElementId).angle = angle;
            PlansConfigProcessor.SavePlan(_commonConfig.Plans[CurrentPlanNum], CurrentPlanImage, Convert.ToDouble(PlanHeight), Convert.ToDouble(PlanWidth), _commonConfig.Plans[CurrentPlanNum].Name);
        }

        /// <summary>
        /// Keeps an element reachable after a drag: up to half its width may go past the left or
        /// right edge, a quarter of its height past the top and half past the bottom. On an
        /// 800-pixel canvas a 35-pixel camera is held at left ≤ 782.5. Focus then moves to it so
        /// the Delete key applies to it.
        /// </summary>
        private void planElement_MouseLeave(object sender, MouseEventArgs e)
        {
            var element = (ContentControl)sender;
            var elementLeft = Canvas.GetLeft(element);
            var elementTop = Canvas.GetTop(element);
            if (elementLeft < (-element.ActualWidth / 2))
            {
                Canvas.SetLeft(element, -element.ActualWidth / 2);
            }
            if (elementLeft > (DrawingCanvas.ActualWidth - element.ActualWidth / 2))
            {
                Canvas.SetLeft(element, DrawingCanvas.ActualWidth - element.ActualWidth / 2);
            }
            if (elementTop < (-element.ActualHeight / 4))
            {
                Canvas.SetTop(element, -element.ActualHeight / 4);
            }
            if (elementTop > (DrawingCanvas.ActualHeight - element.ActualHeight / 2))
            {
                Canvas.SetTop(element, DrawingCanvas.ActualHeight - element.ActualHeight / 2);
            }
            Keyboard.Focus(element);
        }

        /// <summary>
        /// Position is taken relative to this editor because the popup is placed relative to it.
        /// </summary>
        private void camCC_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            CameraContentControl container = (CameraContentControl)sender;
            var position = Mouse.GetPosition(this);
            ShowChannel(container.ChannelId, position);
        }

        private void ShowChannel(Guid channelId, Point positionPoint)
        {
            _popupChannel.ChannelId = channelId;
            _popupShow = true;
            _popupStartPoint = positionPoint;
            _popupChannel.HorizontalOffset = _popupStartPoint.X;
            _popupChannel.VerticalOffset = _popupStartPoint.Y;
            _popupChannel.StaysOpen = false;
            _popupChannel.Height = 160;
            _popupChannel.Width = 210;
            _popupChannel.IsOpen = true;
            _popupChannel.StaysOpen = false;
            Camera_Popup_Build(_popupChannel);
        }

        /// <summary>
        /// The old viewer is disposed before it is replaced, so its video stream does not keep
        /// running.
        /// </summary>
        private void Camera_Popup_Build(object sender)
        {
            ChannelPopup pop = (ChannelPopup)sender;
            var oldViewer = _borderInPopup.Child as RtViewer;
            if (oldViewer != null)
            {
                oldViewer.Dispose();
            }
            _borderInPopup.Child = GetViewer(pop.ChannelId);
        }

        /// <summary>
        /// Builds a live viewer for a channel. If the channel lookup throws, a message is shown and
        /// an empty SecChannel is used. Frames are received only when the channel has a device type
        /// and at least one enabled stream with a format; if building the stream throws, null is
        /// returned and the popup stays empty.
        /// </summary>
        private RtViewer GetViewer(Guid id)
        {
            var buf = new SecChannel();
            var rtChan = new RealTimeCameraChannel(true, true);
            try
            {
                buf = _commonConfig.ChannelsConfig.GetChannel(id);
            }
            catch (Exception)
            {
                McMessageBox.Show(this, Strings.Configurator.PlansImageEditor.MsgChannelNotFound, Strings.Configurator.PlansImageEditor.MsgAttention, McMessageBoxButton.Ok,
                    MessageBoxType.Info);
            }          

            var newViewer = new RtViewer { Width = double.NaN, Height = double.NaN };
            _plansRtSettings = new ConfiguratorPlansRtViewerInitParams(
                buf.MainStreamRotationMode, _timeZoneSettingsProvider);
            newViewer.Initialize(_plansRtSettings);

            try
            {
                var streamTypes = buf.StreamsSettings
                    .Where(x => x.Value.IsEnabled)
                    .Where(x => buf.StreamsSettings[x.Key].Parameters.StreamFormat != VideoStreamFormats.None)
                    .Select(x => x.Key)
                    .ToList();
                 
                var isInit = buf.DevTypeId != Guid.Empty;
                var checkCondition = streamTypes.Any();

                if (isInit & checkCondition)
                {
                    rtChan.CameraService = MediaServices.Instance.ConstructCameraService(buf);                  
                    rtChan.ChDef = buf;
                    rtChan.ChannelId = buf.Id;                    

                    foreach (var streamType in streamTypes)
                    {
                        rtChan.StartReceivingFrames(streamType.ToVideoChannelStreamType());
                    }
                }
            }
            catch(Exception exc)
            {
                return null;
            }

            _plansRtSettings.SetRtChannel(rtChan);
            newViewer.GoToChannel(rtChan.ChannelId);
         
            return newViewer;
        }

        private void PopupChannel_Close()
        {
            _popupChannel.StaysOpen = false;
            _popupChannel.IsOpen = false;
            var control = _borderInPopup.Child as RtViewer;
            if (control != null)
            {
                control.Dispose();
                _borderInPopup.Child = null;
            }
        }

        private void popupChannel_MouseMove(object sender, MouseEventArgs e)
        {
            // Drag: the popup moves by the mouse offset from where the press began, e.g. a start
            // offset of 100 and a 30-pixel move give 130.
            if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
            {
                _popupChannel.HorizontalOffset = _popupInitHorOffset + (e.GetPosition(this).X - _popupStartPoint.X);
                _popupChannel.VerticalOffset = _popupInitVerOffset + (e.GetPosition(this).Y - _popupStartPoint.Y);
            }
        }

        private void popupChannel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _popupStartPoint = e.GetPosition(this);
            _popupInitHorOffset = _popupChannel.HorizontalOffset;
            _popupInitVerOffset = _popupChannel.VerticalOffset;
        }

        /// <summary>
        /// Draws a 20x22 link marker centered on (abs, ord). When LoadMode is false, a link with an
        /// empty target is added to the plan and the control takes the plan's new id; in LoadMode
        /// linkId is kept. The context menu is attached only when there is at least one plan.
        /// </summary>
        private CoordLinkControl DrawCoordLink(double abs, double ord, int linkId)
        {
            var coordLink = new CoordLinkControl { LinkId = linkId, Width = 20, Height = 22 };
            var myBrush = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(@"pack://application:,,,/TabPlans/Images/target_plan_3.png"))
                            };
            var bigRectangle = new Rectangle { Width = 20, Height = 22, Fill = myBrush };
            coordLink.Content = bigRectangle;

            if (!LoadMode)
            {
                _currentPlan.AddCoordLink(abs, ord, default(Guid), linkId);
                var newLinkId = _currentPlan.coord_links.Last().id;
                coordLink.LinkId = newLinkId;
            }
            else
            {
                var planTargetIndex = PlansCommonProcessor.GetPlansIndexById(_currentPlan.FindCoordLinkById(linkId).target_plan, _commonConfig.Plans);
            }
            if (_commonConfig.Plans.Count > 0)
            {
                CoordLink_SetContextMenu(coordLink);
            }
            coordLink.MouseRightButtonDown += PlanElement_MouseRightButtonDown;
            coordLink.MouseLeftButtonDown += ExampleRectangle_MouseLeftButtonDown;
            DrawingCanvas.Children.Add(coordLink);
            Canvas.SetLeft(coordLink, abs - bigRectangle.Width / 2);
            Canvas.SetTop(coordLink, ord - bigRectangle.Height / 2);
            Panel.SetZIndex(coordLink, int.MaxValue);

            return coordLink;
        }

        /// <summary>
        /// After confirmation, removes every element of the current plan from the model and the
        /// canvas, its fields of view, any half-made link and the video popup.
        /// </summary>
        private void ClearPlan(object sender, RoutedEventArgs e)
        {
            if (McMessageBox.Show(this,Strings.Configurator.PlansImageEditor.ClearPlanQuestion, Strings.Configurator.PlansImageEditor.MsgAttention, McMessageBoxButton.OkCancel,
                                  MessageBoxType.Question) != MessageBoxResult.OK) return;

            var currentPlanId = _commonConfig.Plans[CurrentPlanNum].Id;
            _plansEditor.ClearPlan_New(currentPlanId);
            DrawingCanvas.Children.Clear();
            ClearAllCamerasFieldOfViews();
            CancelSecondCoordLink();
            PopupChannel_Close();
        }

        /// <summary>
        /// Resets the shared placeholder control. The selection becomes a plain object, so type
        /// checks in the handlers fail until something new is selected.
        /// </summary>
        private void ClearObj()
        {
            DrawingCanvas.Children.Remove(_myActiveCc);
            _myActiveCc.PreviewMouseLeftButtonDown -= myActiveContentControl_MouseLeftButtonDown;
            _myActiveCc.PreviewMouseLeftButtonUp -= myCC_PreviewMouseLeftButtonUp;
            _myActiveCc = new ContentControl();
            _currentUnderlinedObject = new object();
        }

        /// <summary>
        /// Shows a blank white 640x480 plan sized to fit the border; the plan model is not changed.
        /// </summary>
        public void ResetCanvas()
        {
            DrawingCanvas.Children.Clear();
            PlanWidth = DefaultImageWidth;
            PlanHeight = DefaultImageHeight;
            DrawingCanvas.Background = Brushes.White;
            DrawingCanvas.Width = DefaultCanvasWidth;
            DrawingCanvas.Height = DefaultCanvasHeight;
        }

        /// <summary>
        /// Runs from the 500 ms timer: a pending popup is opened once and the timer stopped; with
        /// nothing pending it just stops.
        /// </summary>
        private void PopupTimer_Tick(object sender, EventArgs e)
        {
            if (_popupShow)
            {
                _popupShow = false;
                _popupTimer.Stop();
                _popupChannel.StaysOpen = false;
                _popupChannel.Height = 160;
                _popupChannel.Width = 210;
                _popupChannel.IsOpen = true;
                _popupChannel.StaysOpen = false;
                Camera_Popup_Build(_popupChannel);
            }
            else
            {
                _popupTimer.Stop();
            }
        }

        public void Close()
        {
           ClearObj();
        }

        /// <summary>
        /// Rescales element positions from the canvas's current size to the fitted default size,
        /// then applies that size. An element at left 400 on a 1600-pixel canvas fitted to 800
        /// moves to 200.
        /// </summary>
        private void CanvasInitialState()
        {
            ClearObj();
            ReplaceCanvasObjects(DefaultCanvasWidth / DrawingCanvas.ActualWidth, DefaultCanvasHeight / DrawingCanvas.ActualHeight);
            DrawingCanvas.Height = DefaultCanvasHeight;
            DrawingCanvas.Width = DefaultCanvasWidth;
            try
            {
                DrawingCanvas.UpdateLayout();
            }
            catch (Exception e)
            {
                Logger.LogicTrace(e, "error while update layout in plans set canvas initial state");
            }
        }

        /// <summary>
        /// Multiplies each element's left/top and each quadrangle's four corners by the scale
        /// factors; element sizes stay as they are.
        /// </summary>
        private void ReplaceCanvasObjects(double scaleX, double scaleY)
        {
            for (var i = 0; i < DrawingCanvas.Children.Count; i++)
            {
                Canvas.SetLeft(DrawingCanvas.Children[i], Canvas.GetLeft(DrawingCanvas.Children[i]) * scaleX);
                Canvas.SetTop(DrawingCanvas.Children[i], Canvas.GetTop(DrawingCanvas.Children[i]) * scaleY);
            }
            for (var i = 0; i < CamerasFieldOfViewContainer.Children.Count; i++)
            {
                var quadrangle = CamerasFieldOfViewContainer.Children[i] as EditableQuadrangle;
                if (quadrangle != null)
                {
                    var topLeft = new Point(quadrangle.TopLeftPoint.X * scaleX, quadrangle.TopLeftPoint.Y * scaleY);
                    var topRight = new Point(quadrangle.TopRightPoint.X * scaleX, quadrangle.TopRightPoint.Y * scaleY);
                    var bottomRight = new Point(quadrangle.BottomRightPoint.X * scaleX, quadrangle.BottomRightPoint.Y * scaleY);
                    var bottomLeft = new Point(quadrangle.BottomLeftPoint.X * scaleX, quadrangle.BottomLeftPoint.Y * scaleY);
                    quadrangle.TopLeftPoint = new ObservablePoint(topLeft);
                    quadrangle.TopRightPoint = new ObservablePoint(topRight);
                    quadrangle.BottomRightPoint = new ObservablePoint(bottomRight);
                    quadrangle.BottomLeftPoint = new ObservablePoint(bottomLeft);
                }
            }
        }

        /// <summary>
        /// Starts an imageless plan of the given size on a white background and updates the plan
        /// model's size to match.
        /// </summary>
        public void CreateNew(int newWidth, int newHeight)
        {
            _currentPlan.Width = newWidth;
            _currentPlan.Height = newHeight;
            PlanWidth = newWidth;
            PlanHeight = newHeight;
            CurrentPlanImage = null;
            DrawingCanvas.Background = Brushes.White;
            DrawingCanvas.Width = DefaultCanvasWidth;
            DrawingCanvas.Height = DefaultCanvasHeight;
            try
            {
                DrawingCanvas.UpdateLayout();
            }
            catch (Exception e)
            {
                Logger.LogicTrace(e, "error while update layout in creating plans DrawingCanvas");
            }
        }

        /// <summary>
        /// Shows curPlan: stops field-of-view editing and clears the canvas, then loads the image
        /// and draws cameras and links under their stored ids. Fields of view are kept and not
        /// redrawn only on a same-plan reload that is not undo/redo. LoadMode is set to true here
        /// and is still true when the method returns.
        /// </summary>
        public void LoadPlan(Plan curPlan, ServerCredentials credentials, ServerUrls serverUrls, ref bool isNewPlan, bool reloadingSamePlan = false, bool undoOrRedo = false)
        {
            this._currentPlan = curPlan;
            ClearAllCamerasFieldOfViewsEditing();
            if (!reloadingSamePlan || undoOrRedo)
            {
                ClearAllCamerasFieldOfViews();
            }
            // Outside the link flow, a pending skip of the next mouse release is dropped; inside
            // it, the flag is kept for placing the second end.
            if (!_secondCoordLinkFlag)
            {
                _stillSecondCoordLink = false;
            }
            DrawingCanvas.Children.Clear();

            LoadMode = true;
            // Image search order: cached bitmap, local file, a download from the server or the
            // Plans folder next to a config file named on the command line, and finally the blank
            // default.
            if (PlansConfigProcessor.BitmapSources.ContainsKey(curPlan.ImageId))
            {
                var bitmapSource = PlansConfigProcessor.BitmapSources[curPlan.ImageId];
                SetPlanImage(bitmapSource);
            }
            else
            {
                var imageFilePath = System.IO.Path.Combine(ResourcesPath.PlansImagesPathConfigurator, _commonConfig.Id.ToString(), curPlan.ImageId.ToString());
                var imageLoadedFromConfigFolder = false;
                if (!isNewPlan && !File.Exists(imageFilePath))
                {
                    var cmdArgs = CommandLineArgs.Create();
                    if (!cmdArgs.IsLoadingConfigFromFile)
                    {
                        LoadPlanImageFromServer(curPlan, credentials, serverUrls, imageFilePath);
                    }
                    else
                    {
                        var folder = System.IO.Path.GetDirectoryName(cmdArgs.ConfigForLoad);
                        var imagePath = System.IO.Path.Combine(folder, @"Plans", curPlan.ImageId.ToString());
                        if (File.Exists(imagePath))
                        {
                            var img = new BitmapImage(new Uri(imagePath));
                            SetPlanImage(img);
                            imageLoadedFromConfigFolder = true;
                        }
                    }
                }
                // Checked again after a possible download, which writes the file at this path.
                if (!isNewPlan && File.Exists(imageFilePath))
                {
                    var img = new BitmapImage(new Uri(imageFilePath));
                    SetPlanImage(img);
                }
                else if (!imageLoadedFromConfigFolder)
                {
                    var image = CreateDefaultPlanImage(DefaultImageWidth, DefaultImageHeight);
                    SetPlanImage(image);
                }
            }
            // Iterates a copy because DrawCamera may delete a camera from the plan while drawing
            // when its channel is missing.
            foreach (var camera in curPlan.cameras.Where(x => true).ToList())
            {
                DrawCamera(camera.abscissa, camera.ordinata, camera.channel_id, camera.id, false, reloadingSamePlan && !undoOrRedo);
            }
            // Live field-of-view images are put on top within their layer.
            foreach(FieldOfViewImage fieldOfViewImage in CamerasFieldOfViewContainer.Children.OfType<FieldOfViewImage>())
            {
                Panel.SetZIndex(fieldOfViewImage, int.MaxValue);
            }

            for (var i = 0; i < curPlan.CoordLinksCount; i++)
            {
                var curCoordLink = curPlan.coord_links[i];
                DrawCoordLink(curCoordLink.abscissa, curCoordLink.ordinata, curCoordLink.id);
            }
        }

        /// <summary>
        /// The canvas gets exactly the bitmap's pixel size and the bitmap as its background;
        /// PlanWidth and PlanHeight follow it.
        /// </summary>
        private void SetPlanImage(BitmapSource image)
        {
            PlanWidth = image.PixelWidth;
            PlanHeight = image.PixelHeight;
            CurrentPlanImage = image;
            DrawingCanvas.Background = new ImageBrush(image);
            DrawingCanvas.Width = PlanWidth;
            DrawingCanvas.Height = PlanHeight;
            try
            {
                DrawingCanvas.UpdateLayout();
            }
            catch (Exception e)
            {
                Logger.LogicTrace(e, "error while update layout plans DrawingCanvas");
            }
        }

        /// <summary>
        /// Asks for a sensor's name, channel and input. A sensor with the same channel and input
        /// already on the plan is added again only after the user confirms.
        /// </summary>
        private void AddSensor_Click(object sender, RoutedEventArgs e)
        {
            string name = null;
            var channelId = Guid.Empty;
            var inputNumber = 1;
            if (SensorOrRelayToCameraBinderHelper.ShowAdjustingDialog(this, _chConf, ElementTypeToAdjust.Sensor, ref name, ref channelId, ref inputNumber))
            {
                var sensor = _commonConfig.Plans[CurrentPlanNum].Sensors.Any(x => x.ChannelId == channelId && x.InputNumber == inputNumber);
                if (!sensor)
                {
                    var newSensor = CreateSensor(name, channelId, inputNumber);
                    DrawSensor(newSensor);
                }
                else
                {
                    var answer = McMessageBox.Show(this, Strings.Configurator.PlansEditor.SensorAlreadyAddedText, Strings.Configurator.PlansEditor.SensorAlreadyAddedCaption, McMessageBoxButton.YesNo, MessageBoxType.Warning);
                    if (answer == MessageBoxResult.Yes)
                    {
                        var newSensor = CreateSensor(name, channelId, inputNumber);
                        DrawSensor(newSensor);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as AddSensor_Click for a relay, checked against the channel and output number.
        /// </summary>
        private void AddRelay_Click(object sender, RoutedEventArgs e)
        {
            string name = null;
            var channelId = Guid.Empty;
            var outputNumber = 1;
            if (SensorOrRelayToCameraBinderHelper.ShowAdjustingDialog(this, _chConf, ElementTypeToAdjust.Relay, ref name, ref channelId, ref outputNumber))
            {
                var relay = _commonConfig.Plans[CurrentPlanNum].Relays.Any(x => x.ChannelId == channelId && x.OutputNumber == outputNumber);
                if (!relay)
                {
                    var newRelay = CreateRelay(name, channelId, outputNumber);
                    DrawRelay(newRelay);
                }
                else
                {
                    var answer = McMessageBox.Show(this, Strings.Configurator.PlansEditor.SensorAlreadyAddedText, Strings.Configurator.PlansEditor.SensorAlreadyAddedCaption, McMessageBoxButton.YesNo, MessageBoxType.Warning);
                    if (answer == MessageBoxResult.Yes)
                    {
                        var newRelay = CreateRelay(name, channelId, outputNumber);
                        DrawRelay(newRelay);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the plan image from the server while a wait dialog is shown. A provider error is
        /// shown to the user and yields null. Received bytes are written to the local file and
        /// copied into PlansConfigProcessor.ImageArrays under the image id; any other error is only
        /// logged.
        /// </summary>
        private void LoadPlanImageFromServer(Plan curPlan, ServerCredentials credentials, ServerUrls serverUrls, string planImageFilePath)
        {
            try
            {
                var waitDialog =
                        new WaitDialog(Window.GetWindow(this), Strings.Configurator.ConfiguratorMain.ConnectingToServer,
                            ((WaitDialog host) =>
                                {
                                    try
                                    {
                                        var configProvider = new ConfigProvider(serverUrls, credentials.AuthInfo);
                                        var planId = curPlan.ImageId;
                                        return configProvider.GetPlan(planId);
                                    }
                                    catch (ConfigProviderException exception)
                                    {
                                        _userInteractiveService.ShowInfo(exception.Message);
                                        return null;
                                    }
                                }));
                waitDialog.Run();
                if (waitDialog.Result != null)
                {
                    var bytes = (byte[])waitDialog.Result;
                    if (bytes != null)
                    {
                        FileHelper.WriteAllBytes(planImageFilePath, bytes);
                        if (!PlansConfigProcessor.ImageArrays.ContainsKey(curPlan.ImageId))
                        {
                            var value = new byte[] { };
                            PlansConfigProcessor.ImageArrays.Add(curPlan.ImageId, value);
                        }
                        PlansConfigProcessor.ImageArrays[curPlan.ImageId] = new byte[bytes.Length];
                        bytes.CopyTo(PlansConfigProcessor.ImageArrays[curPlan.ImageId], 0);
                    }
                }
            }
            catch(Exception exc)
            {
                Logger.LogicTrace(exc, string.Empty);
            }
        }

        /// <summary>
        /// Stops the providers and removes every quadrangle and live image, emptying the map from
        /// channel to quadrangle. It needs the field-of-view logic created by Initialize.
        /// </summary>
        private void ClearAllCamerasFieldOfViews()
        {
            _fieldOfViewDisplayLogic.StopAllProviders();
            CamerasFieldOfViewContainer.Children.Clear();
            _fovToeditableQuadDict.Clear();
        }

        /// <summary>
        /// Shows or hides the camera tree; on showing, it is put into the panel named
        /// CamerasInPlanSelector.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            if (_camerasInPlanSelector.Visibility == Visibility.Visible)
            {
                _camerasInPlanSelector.Visibility = Visibility.Collapsed;
                CamerasInPlanSelector.Visibility = Visibility.Collapsed;
            }
            else
            {
                CamerasInPlanSelector.Content = _camerasInPlanSelector;
                _camerasInPlanSelector.Visibility = Visibility.Visible;
                CamerasInPlanSelector.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Creates a 1-bit white bitmap once and returns clones later. Each row takes width/8
        /// bytes, so 640x480 gives 80 bytes per row and 38400 bytes in total. All pixels are index
        /// 0, which the palette maps to white.
        /// </summary>
        private static BitmapSource CreateDefaultPlanImage(int width, int height)
        {
            if (_defaultPlanImageSource != null)
            {
                return _defaultPlanImageSource.CloneCurrentValue();
            }

            var stride = width / 8;
            byte[] pixels = new byte[height * stride];
            var whitePalette = new BitmapPalette(new List<Color> { Colors.White, Colors.White, Colors.White });
            _defaultPlanImageSource = BitmapSource.Create(width, height, 96, 96, PixelFormats.Indexed1, whitePalette, pixels, stride);
            return _defaultPlanImageSource;
        }


        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
