using System.Windows;
using System.Windows.Controls;
using FaceRecognition.Client.Common;
using GUISDK;
using System;

namespace FaceRecognition.Client.Report
{
	using ListView = ScrollableListView;

	internal partial class FaceReportPresentation : IDisposable
	{
		#region Properties

		/// <summary>
		/// Контрол для отображения подборок
		/// </summary>
		public ListView ListView
		{
			get { return ScrollableListView; }
		}

		#endregion

		#region .ctor
		/// <summary>
		/// Инициализация нового окна
		/// </summary>
		public FaceReportPresentation()
		{
			InitializeComponent();
			this.DataContextChanged += OnDataContextChanged;
		}
		#endregion

		public void Dispose()
		{
			// The list view is disposed here, so the control must not be reused after Dispose.
			this.ScrollableListView.Dispose();
		}

		/// <summary>
		/// Устанвока сортировки записей по убыванию
		/// </summary>
		/// <param name="value">Признак сортировки по убыванию</param>
		public void SetSortDesc(bool value)
		{
			this.ScrollableListView.SortDesc = value;
		}

		#region Event handlers
		/// <summary>
		/// Обработчик на изменения контекста данных
		/// </summary>
		/// <param name="sender">Источник вызова</param>
		/// <param name="e">Причина вызова</param>
		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var vm = this.DataContext as FaceReportPresentationVm;
			if (vm == null)
			{
				return;
			}

			// Unsubscribing first keeps one handler even when the same view model is assigned
			// again; a previous view model keeps its subscription.
			vm.ContextMenuClosing -= CloseContextMenu;
			vm.ContextMenuClosing += CloseContextMenu;
		}

		private void CloseContextMenu()
		{
			// The list may have no context menu, so closing is skipped when none is set.
			if (this.ScrollableListView.ContextMenu != null)
			{
				this.ScrollableListView.ContextMenu.IsOpen = false;
			}
		}
		#endregion
	}
}
