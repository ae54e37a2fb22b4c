/*
 * Backs the editor of an organizational-unit filter instance. It wraps an OrgUnitFilter and
 * exposes the filter's stored value for binding. Next to that value it shows a path, looked up
 * through the container's IAdProxies, and it lets the user pick a unit in the directory picker.
 * Both the Browse command and direct edits go through FilterValue, which raises the notifications
 * for the stored value and the derived path together.
 */
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class OrgUnit : FilterBase
    {
        private OrgUnitFilter _filter;

        public OrgUnit(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            // Each editor starts with its own empty filter until the Filter setter binds an
            // existing instance.
            _filter = new OrgUnitFilter(new PlainPropertyBag(), new OptionalStringParameters());
            BrowseCommand = new RelayCommand(o => Browse());
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set
            {
                // Any other filter type makes this cast throw InvalidCastException. Both bound
                // properties are notified because both read the new filter.
                _filter = (OrgUnitFilter)value;
                OnPropertyChanged(() => FilterValue);
                OnPropertyChanged(() => OrgUnitPath);
            }
        }

        /// <summary>
        /// The organizational unit stored in the filter.
        /// </summary>
        public string FilterValue
        {
            get { return _filter.FilterValue; }
            set
            {
                // Notifications are raised only on a real change, so setting the same value again
                // raises nothing.
                if (value != _filter.FilterValue)
                {
                    _filter.FilterValue = value;
                    OnPropertyChanged(() => FilterValue);
                    OnPropertyChanged(() => OrgUnitPath);
                }
            }
        }

        /// <summary>
        /// The path of the organizational unit, as the directory knows it.
        /// </summary>
        public string OrgUnitPath
        {
            get
            {
                // The lookup runs on every read. A null or empty value is returned as it is,
                // without a lookup. When the lookup yields nothing, the stored value itself is
                // shown.
                return string.IsNullOrEmpty(FilterValue)
                    ? FilterValue
                    : Container.Resolve<IAdProxies>().LookupOrgUnit(FilterValue).FirstOrDefault() ?? FilterValue;
            }
        }

        public ICommand BrowseCommand { get; }

        // The window the picker is shown over; without one the picker is centred on the screen.
        private static System.Windows.Window ActiveWindow() =>
            System.Windows.Application.Current?.Windows.OfType<System.Windows.Window>().FirstOrDefault(w => w.IsActive);

        private void Browse()
        {
            var path = Container.Resolve<IAdProxies>().ShowOuPicker(ActiveWindow());
            // A null or empty result leaves the stored value unchanged.
            if (!string.IsNullOrEmpty(path))
            {
                FilterValue = path;
            }
        }
    }
}
