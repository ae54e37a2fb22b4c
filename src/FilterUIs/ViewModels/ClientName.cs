/*
 * Edits a client-name filter: Name reads and writes the wrapped ClientNameFilter's FilterValue,
 * while mode and enabled flag come from FilterBase.
 */
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class ClientName : FilterBase
    {
        private ClientNameFilter _filter;

        public ClientName(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            _filter = new ClientNameFilter(new PlainPropertyBag(), new OptionalStringParameters());
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set { _filter = (ClientNameFilter)value; }
        }

        /// <summary>
        /// The value is written only when the text differs, so an equal string raises no change
        /// event. Null or empty names pass through unchecked here.
        /// </summary>
        public string Name
        {
            get { return _filter.FilterValue; }
            set
            {
                if (value != _filter.FilterValue)
                {
                    _filter.FilterValue = value;
                    OnPropertyChanged(() => Name);
                }
            }
        }
    }
}
