// Stand-in for the maker's Obrotro.GroupPolicy.GpmcSnapin library: the modeling list of the
// snap-in. There is no modeling engine here: a "modeling" records the inputs the user gave
// (report name, user, computer), the controller it was meant for and the time it was run.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.GpmcSnapin.Controls;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>One run of the (stand-in) modeling: its inputs and when it ran.</summary>
    public class Modeling
    {
        public Modeling(string name, string user, string computer, string controllerAddress, DateTime runTime)
        {
            Name = name;
            User = user;
            Computer = computer;
            ControllerAddress = controllerAddress;
            RunTime = runTime;
        }

        public string Name { get; }
        public string User { get; }
        public string Computer { get; }
        public string ControllerAddress { get; }
        public DateTime RunTime { get; }

        /// <summary>Runs the stand-in modeling: records the inputs and the time (whole seconds).</summary>
        public static Modeling Run(string name, string user, string computer, string controllerAddress)
        {
            var now = DateTime.Now;
            return new Modeling(name, user, computer, controllerAddress, now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)));
        }
    }

    /// <summary>A modeling report in the list.</summary>
    public class ModelingItemViewModel : ModelBase
    {
        public ModelingItemViewModel(Modeling modeling)
        {
            Modeling = modeling;
        }

        public Modeling Modeling { get; }
        public string Name => Modeling.Name;
        public string User => Modeling.User;
        public string Computer => Modeling.Computer;
        public DateTime LastRefreshed => Modeling.RunTime;
    }

    /// <summary>The modeling window's view model: the inputs of a modeling run.</summary>
    public class ModelingWizardViewModel : WindowBaseViewModel
    {
        private readonly SimpleCommand _runCommand;

        public ModelingWizardViewModel(IUnityContainer container, string defaultName)
            : base(container)
        {
            WindowTitle = "Group Policy Modeling";
            ReportName = defaultName;
            User = Environment.UserDomainName + "\\" + Environment.UserName;
            Computer = Environment.MachineName;
            _runCommand = new SimpleCommand(() => Close(false), () => IsComplete);
            CancelCommand = new SimpleCommand(() => Close(true));
            CustomButtons = new[]
            {
                new DialogContentControlCustomButton { IsDefault = true, Pressed = _runCommand, Text = "Run" },
                new DialogContentControlCustomButton { IsCancel = true, Pressed = CancelCommand, Text = "Cancel" }
            };
        }

        public string ReportName
        {
            get => PropertyBag.Get(() => ReportName);
            set { PropertyBag.Set(() => ReportName, value); _runCommand?.RaiseCanExecuteChanged(); }
        }

        public string User
        {
            get => PropertyBag.Get(() => User);
            set { PropertyBag.Set(() => User, value); _runCommand?.RaiseCanExecuteChanged(); }
        }

        public string Computer
        {
            get => PropertyBag.Get(() => Computer);
            set { PropertyBag.Set(() => Computer, value); _runCommand?.RaiseCanExecuteChanged(); }
        }

        /// <summary>A name and at least a user or a computer.</summary>
        public bool IsComplete => !string.IsNullOrWhiteSpace(ReportName) &&
                                  (!string.IsNullOrWhiteSpace(User) || !string.IsNullOrWhiteSpace(Computer));

        public ICommand RunCommand => _runCommand;
        public ICommand CancelCommand { get; }
        public IEnumerable<DialogContentControlCustomButton> CustomButtons { get; }
    }

    /// <summary>The modeling reports of the snap-in, with the commands to run, view and delete them.</summary>
    public class ModelingListViewModel : ViewModelBase
    {
        private readonly RelayCommand _viewReportCommand;
        private readonly RelayCommand _deleteCommand;

        public ModelingListViewModel(IUnityContainer container)
            : base(container)
        {
            var hostContext = container.IsRegistered<IDictionary<string, object>>(SnapinInfo.HostContextKey)
                ? container.Resolve<IDictionary<string, object>>(SnapinInfo.HostContextKey)
                : null;
            ControllerAddress = hostContext != null && hostContext.TryGetValue(SnapinInfo.ControllerAddressKey, out var address)
                ? address as string
                : null;
            UpdateSelection = container.IsRegistered<Action>(SnapinInfo.UpdateSelectionKey)
                ? container.Resolve<Action>(SnapinInfo.UpdateSelectionKey)
                : null;

            ModelingReports = new ObservableCollection<ModelingItemViewModel>();
            ModelingReports.CollectionChanged += (s, e) =>
            {
                if (SelectedReport != null && !ModelingReports.Contains(SelectedReport))
                {
                    SelectedReport = null;
                }
            };

            LaunchModelingWizardCommand = new RelayCommand(o => DisplayModelingWizard());
            _viewReportCommand = new RelayCommand(o => ViewReport(), o => SelectedReport != null);
            _deleteCommand = new RelayCommand(o => DeleteSelectedReport(), o => SelectedReport != null);
        }

        /// <summary>The Delivery Controller the host named ("ControllerAddress" of the host context).</summary>
        public string ControllerAddress { get; }

        private Action UpdateSelection { get; }

        public ObservableCollection<ModelingItemViewModel> ModelingReports { get; }

        public ModelingItemViewModel SelectedReport
        {
            get => PropertyBag.Get(() => SelectedReport);
            set
            {
                if (ReferenceEquals(SelectedReport, value)) return;
                PropertyBag.Set(() => SelectedReport, value);
                _viewReportCommand.RaiseCanExecuteChanged();
                _deleteCommand.RaiseCanExecuteChanged();
                UpdateSelection?.Invoke();
            }
        }

        public ICommand LaunchModelingWizardCommand { get; }
        public ICommand ViewReportCommand => _viewReportCommand;
        public ICommand DeleteCommand => _deleteCommand;

        /// <summary>
        /// Shows the modeling window; when accepted runs the modeling with its inputs, adds the report
        /// and selects it. false when cancelled.
        /// </summary>
        public bool DisplayModelingWizard()
        {
            var wizard = new ModelingWizardViewModel(Container, NewReportName());
            if (!Show(wizard) || !wizard.IsComplete)
            {
                return false;
            }

            var modeling = Modeling.Run(wizard.ReportName.Trim(), wizard.User?.Trim(), wizard.Computer?.Trim(), ControllerAddress);
            var item = new ModelingItemViewModel(modeling);
            ModelingReports.Add(item);
            SelectedReport = item;
            return true;
        }

        private string NewReportName()
        {
            for (var i = ModelingReports.Count + 1; ; i++)
            {
                var name = "Modeling Report " + i;
                if (ModelingReports.All(r => !string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    return name;
                }
            }
        }

        private void ViewReport()
        {
            var report = SelectedReport;
            if (report != null)
            {
                new ModelingPopup(report.Modeling, Container).Show();
            }
        }

        private void DeleteSelectedReport()
        {
            var report = SelectedReport;
            if (report != null)
            {
                ModelingReports.Remove(report);
            }
        }
    }
}
