/*
 * Shows the errors from an automatic camera distribution as rows of error notifications in an
 * OK/Cancel dialog. Each assignment to Errors rebuilds WarningsAndErrorsTableVm from scratch, with
 * one notification per string.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Controls;
using Gardalor.ClientServer.Config;
using Configurator.TabApplying;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization;

namespace Configurator.TabServers.MultiServerInfo
{
  /// <summary>
  /// Логика взаимодействия для AutoCamerasDistributionErrors.xaml
  /// </summary>
  public partial class AutoCamerasDistributionErrors : UserControl
  {
    public AutoCamerasDistributionErrors()
    {
      InitializeComponent();
    }
  }

  [View(typeof(AutoCamerasDistributionErrors))]
  class AutoCamerasDistributionErrorsVm : ViewModelWithOkCancelOptions
  {
    #region var

    IEnumerable<string> _errors;

    #endregion

    #region constructor

    /// <summary>
    /// Leaves Errors null, so the table stays empty until Errors is assigned.
    /// </summary>
    public AutoCamerasDistributionErrorsVm()
      : base(Strings.Configurator.Autodistribution.AutodistributionErrorsHeader, string.Empty)
    {
      WarningsAndErrorsTableVm = new WarningsAndErrorsTableVm();
    }

    public AutoCamerasDistributionErrorsVm(IEnumerable<string> errors)
      : base(Strings.Configurator.Autodistribution.AutodistributionErrorsHeader, string.Empty)
    {
      WarningsAndErrorsTableVm = new WarningsAndErrorsTableVm();
      Errors = errors;
    }

    #endregion

    public IEnumerable<string> Errors
    {
      get { return _errors; }
      // Any assignment rebuilds the table, even if the same sequence is assigned again.
      set
      {
        _errors = value;
        UpdateErrorsTableViewModel();
      }
    }

    public WarningsAndErrorsTableVm WarningsAndErrorsTableVm
    {
      get { return NotifyPropertyGet(() => WarningsAndErrorsTableVm); }
      private set { NotifyPropertySet(() => WarningsAndErrorsTableVm, value); }
    }


    #region private methods

    private void UpdateErrorsTableViewModel()
    {
      // Clearing first means old rows never survive a new assignment. For example, assigning three
      // errors and then null leaves zero rows.
      WarningsAndErrorsTableVm.Notifications.Clear();

      if (_errors == null)
      {
        return;
      }

      foreach (var error in _errors)
      {
        // Every row gets the same localized source text and is marked as an Error raised by the
        // Configurator. Only the message differs from row to row.
        var sourceString = Strings.Configurator.Autodistribution.AutodistributionErrorSource;
        var notificationErrorItem = new NotificationItem(
          Gardalor.ClientServer.Config.NotificationType.Error,
          Gardalor.ClientServer.Config.NotificationInitiatorType.Configurator,
          sourceString,
          error);
        WarningsAndErrorsTableVm.AddNotificationErrorsFirst(notificationErrorItem);
      }
    }

    #endregion
  }
}
