/*
 * Builds the modeling tab's view model and keeps the main tabs pane's command set in step with the
 * selected report. The constructor puts a host context and this view's `UpdateSelection` callback
 * into a child container, then resolves `ModelingListViewModel` from it. Next it wraps that
 * model's commands so they run only while the pane's modeling view is visible. `UpdateSelection`
 * then passes the common commands, plus the report commands when a report is selected, to the
 * pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Unity;

using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.Commands;

using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels
{
	public class ModelingView : ViewModelBase
	{
		private readonly MainTabsPane _mainTabsPane;

		public ModelingListViewModel ModelingModel
		{
			get => PropertyBag.Get<ModelingListViewModel>(() => ModelingModel);
            set => PropertyBag.Set(() => ModelingModel, value);
        }

		private IEnumerable<IDictionary<string, object>> _commonCommands;
		private IEnumerable<IDictionary<string, object>> _selectCommands;

		public ModelingView(IUnityContainer container) : base(container)
		{
			Tracer.TraceInformation("TabViews.ViewModels.ModelingView.cs-21");

            // Resolve our main pane
            _mainTabsPane = container.Resolve<MainTabsPane>();

			// The child container holds the host context and callback registrations, so they stay
			// out of the parent container. The controller address is still read from whatever
			// registration the child can see.
			var childContainer = container.CreateChildContainer();

            var hostContext = new Dictionary<string, object>
            {
                { "ControllerAddress", childContainer.Resolve<string>("ControllerAddress") },
            };
            childContainer.RegisterInstance<IDictionary<string, object>>("hostContext", hostContext);
            // The method is registered as an `Action` so objects resolved from the child container
            // can ask for this view's selection update without referring to `ModelingView`.
            childContainer.RegisterInstance<System.Action>("UpdateSelection", new System.Action(UpdateSelection));

			// This has to come after both registrations so resolution can supply them, and before
			// `BuildModelingCommands`, which reads this model's commands.
			ModelingModel = childContainer.Resolve<ModelingListViewModel>();

            BuildModelingCommands();
		}

		/// <summary>
		/// Build modeling group command
		/// </summary>
		private void BuildModelingCommands()
		{
			// get commands
			_commonCommands = new IDictionary<string, object>[]{new CommandProxy(new RelayCommand(ModelingModel.LaunchModelingWizardCommand.Execute,
                                                 o => _mainTabsPane.IsModelingVisible && !_mainTabsPane.IsBadData && ModelingModel.LaunchModelingWizardCommand.CanExecute(o)),
                                                 CommandNames.ModelingLaunchWizard).ToDictionary()};

		    // Unlike the launch-wizard command, the report commands are not gated on `IsBadData`.
		    // They depend only on visibility and the inner command's `CanExecute`.
		    _selectCommands = new IDictionary<string, object>[]{new CommandProxy(new RelayCommand(ModelingModel.ViewReportCommand.Execute,
                                                  o => _mainTabsPane.IsModelingVisible && ModelingModel.ViewReportCommand.CanExecute(o)),
                                                  CommandNames.ModelingViewReport).ToDictionary(),
                                            new CommandProxy(new RelayCommand(ModelingModel.DeleteCommand.Execute,
                                                  o => _mainTabsPane.IsModelingVisible && ModelingModel.DeleteCommand.CanExecute(o)),
                                                  CommandNames.ModelingDeleteReport).ToDictionary()};
            }

		/// <summary>
		/// The right data context will provide the correct commands and command handlers
		/// </summary>
		public void UpdateSelection()
		{
			Tracer.TraceInformation("TabViews.ViewModels.ModelingView.cs-66");

			var modelingSelectedName = ModelingModel.SelectedReport?.Name;

			var args = new Dictionary<string, object>
            {
                { "CommonCommands", _commonCommands }
            };

            // A null `SelectedReport` gives a null name, so a missing report and an empty name
            // both leave out the select commands.
            if(!string.IsNullOrEmpty(modelingSelectedName))
                args.Add("SelectCommands", _selectCommands);

            _mainTabsPane.UpdateSelection(args, modelingSelectedName, string.Empty, true);
        }
    }
}
