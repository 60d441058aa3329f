/*
 * When the control's DataContext becomes a DriverFilterViewModel, wraps the NetworksTree root in
 * an ExtendedTreeBuilder and lets the view model fill it; any other DataContext, null included, is
 * ignored.
 */
using System.Windows;
using GUISDK;


namespace MiteNo
{
	public partial class DriverFilterControl
	{
		public DriverFilterControl()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			if (!(dependencyPropertyChangedEventArgs.NewValue is DriverFilterViewModel newDataContext)) { return; }

			var networksTreeBuilder = new ExtendedTreeBuilder(NetworksTree.GetRoot());
			newDataContext.BuildTree(networksTreeBuilder);
		}
	}
}
