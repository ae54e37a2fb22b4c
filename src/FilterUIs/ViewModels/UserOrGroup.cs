/*
 * Backs the editor of a user filter instance. The filter stores the value that
 * IAdProxies.LookupAccountSid returns for a picked identity. AccountName converts that value back
 * for display with LookupAccountName on each read. Changes go through FilterValue, so the stored
 * value and the shown name are notified together.
 */
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class UserOrGroup : FilterBase
    {
        private UserFilter _filter;

        public UserOrGroup(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            // Starts with an empty filter of its own until the Filter setter binds an existing
            // instance.
            _filter = new UserFilter(new PlainPropertyBag(), new OptionalStringParameters());
            BrowseCommand = new RelayCommand(o => Browse());
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set
            {
                // Any other filter type makes this cast throw InvalidCastException. Both bound
                // properties are notified because both read the new filter.
                _filter = (UserFilter)value;
                OnPropertyChanged(() => FilterValue);
                OnPropertyChanged(() => AccountName);
            }
        }

        /// <summary>
        /// The account (its SID) stored in the filter.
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
                    OnPropertyChanged(() => AccountName);
                }
            }
        }

        /// <summary>
        /// The name of the account stored in the filter.
        /// </summary>
        public string AccountName
        {
            get
            {
                // A null or empty value skips the lookup. Otherwise the lookup result is shown as
                // returned.
                return string.IsNullOrEmpty(FilterValue)
                    ? FilterValue
                    : Container.Resolve<IAdProxies>().LookupAccountName(FilterValue);
            }
        }

        public ICommand BrowseCommand { get; }

        // The window the picker is shown over; without one the picker is centred on the screen.
        private static System.Windows.Window ActiveWindow() =>
            System.Windows.Application.Current?.Windows.OfType<System.Windows.Window>().FirstOrDefault(w => w.IsActive);

        private void Browse()
        {
            var proxies = Container.Resolve<IAdProxies>();
            // The false argument is passed through as it is. Only the first picked identity is
            // used, and an empty result leaves the filter unchanged.
            var identity = proxies.ShowUserPicker(ActiveWindow(), false).FirstOrDefault();
            if (identity != null)
            {
                // The picked identity's Name is converted into the stored form here; AccountName
                // performs the opposite lookup.
                FilterValue = proxies.LookupAccountSid(identity.Name);
            }
        }
    }
}
