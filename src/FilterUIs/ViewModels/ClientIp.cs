/*
 * Edits a client-IP filter: IpAddress reads and writes the wrapped ClientIpFilter's FilterValue,
 * while mode and enabled flag come from FilterBase.
 */
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class ClientIp : FilterBase
    {
        private ClientIpFilter _filter;

        public ClientIp(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            _filter = new ClientIpFilter(new PlainPropertyBag(), new OptionalStringParameters());
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set { _filter = (ClientIpFilter)value; }
        }

        /// <summary>
        /// The value is written only when the text differs, so retyping the same address raises no
        /// change event. No address format check happens in this class.
        /// </summary>
        public string IpAddress
        {
            get { return _filter.FilterValue; }
            set
            {
                if (value != _filter.FilterValue)
                {
                    _filter.FilterValue = value;
                    OnPropertyChanged(() => IpAddress);
                }
            }
        }
    }
}
