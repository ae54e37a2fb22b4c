/*
 * Edits a desktop-kind filter by mapping a combo-box index straight onto the DesktopKind enum of
 * the wrapped DesktopKindFilter, with localized names listed in enum order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class DesktopKind : FilterBase
    {
        private DesktopKindFilter _filter;

        public DesktopKind(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            // A fresh editor starts on PublishedApplications until a stored filter is assigned
            // through Filter.
            _filter = new DesktopKindFilter(
                new PlainPropertyBag(),
                new DesktopKindParameters { FilterValue = Obrotro.GroupPolicy.DataModel.Filter.DesktopKind.PublishedApplications });

            KindNames = new ObservableCollection<string>(AllNames);

            LinkDependentProperty(() => CurrentKind, () => CurrentKindIndex);
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set { _filter = (DesktopKindFilter)value; }
        }

        public ObservableCollection<string> KindNames
        {
            get { return PropertyBag.Get(() => KindNames); }
            set { PropertyBag.Set(() => KindNames, value); }
        }

        /// <summary>
        /// The enum is fully qualified because, inside this class, the simple name DesktopKind
        /// means the class itself.
        /// </summary>
        public Obrotro.GroupPolicy.DataModel.Filter.DesktopKind CurrentKind
        {
            get { return _filter.Kind; }
            set
            {
                // There is no equality check, so every set raises a change event, even when the
                // kind is the same.
                _filter.Kind = value;
                OnPropertyChanged(() => CurrentKind);
            }
        }

        /// <summary>
        /// The index is the enum's underlying number, e.g. a kind with value 2 is index 2. Because
        /// Enum.GetValues lists KindNames by value, the index matches a name's position only while
        /// the values run 0, 1, 2 and so on without gaps.
        /// </summary>
        public int CurrentKindIndex
        {
            get { return (int)CurrentKind; }
            set { CurrentKind = (Obrotro.GroupPolicy.DataModel.Filter.DesktopKind)value; }
        }

        /// <summary>
        /// Each name is looked up as "DesktopKind_" plus the member name, e.g.
        /// DesktopKind_PublishedApplications, and the list is built once for all instances.
        /// </summary>
        private static readonly List<string> AllNames = new List<string>(Enum.GetValues(typeof(Obrotro.GroupPolicy.DataModel.Filter.DesktopKind)).Cast<Obrotro.GroupPolicy.DataModel.Filter.DesktopKind>().Select(t => FilterEditor.ResourceManager.GetString("DesktopKind_" + t)));
    }
}
