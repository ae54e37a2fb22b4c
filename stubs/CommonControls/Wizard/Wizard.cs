// Stand-in for the maker's Obrotro.Console.CommonControls library, Wizard part: wizard pages and
// the wizard that navigates them (LoadPageData on entering a page, ValidatePage before leaving it
// forward, IsNextEnabled gating Next/Finish, Commit of every page on Finish). No WPF types.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using Obrotro.Console.CommonControls.Commands;
using Unity;

namespace Obrotro.Console.CommonControls.Wizard
{
    public abstract class PageBaseViewModel : ViewModelBase
    {
        private readonly List<KeyValuePair<string, Func<string>>> _errorHandlers = new List<KeyValuePair<string, Func<string>>>();
        private readonly List<PathSubscription> _subscriptions = new List<PathSubscription>();
        private bool _isNextEnabled = true;

        protected PageBaseViewModel(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>The page title shown by the wizard frame.</summary>
        public abstract string DisplayName { get; }

        /// <summary>Whether Next (or Finish on the last page) may be used; true by default.</summary>
        public bool IsNextEnabled
        {
            get => _isNextEnabled;
            set
            {
                if (_isNextEnabled != value)
                {
                    _isNextEnabled = value;
                    OnPropertyChanged(nameof(IsNextEnabled));
                }
            }
        }

        /// <summary>Called each time the wizard enters this page.</summary>
        public virtual void LoadPageData()
        {
        }

        /// <summary>Called before the wizard leaves this page forward or finishes; errors keep it on the page.</summary>
        protected internal virtual UIErrorCollection ValidatePage()
        {
            var errors = new UIErrorCollection();
            EvaluateLocalErrors(errors);
            return errors;
        }

        /// <summary>Called for every page, in page order, when the wizard finishes.</summary>
        protected internal virtual void Commit()
        {
        }

        /// <summary>Adds the message of each registered error handler that reports one.</summary>
        protected void EvaluateLocalErrors(UIErrorCollection errors)
        {
            foreach (var handler in _errorHandlers)
            {
                var message = handler.Value();
                if (!string.IsNullOrEmpty(message))
                {
                    errors.Add(message);
                }
            }
        }

        /// <summary>
        /// Calls <paramref name="handler"/> whenever the value at the end of the path changes, e.g.
        /// <c>() => CurrentTemplate.DisplayName</c>: each object along the path that notifies is
        /// listened to, and the listening moves along when an intermediate object is replaced.
        /// </summary>
        protected void RegisterOnPropertyChangedHandler<T>(Expression<Func<T>> property, Action handler)
        {
            var members = ExpressionHelper.GetMemberPath(property, out var root);
            _subscriptions.Add(new PathSubscription(root, members, 0, handler));
        }

        /// <summary>Registers a check of a property: it returns an error message, or null when the value is fine.</summary>
        protected void RegisterPropertyErrorHandler<T>(Expression<Func<T>> property, Func<string> handler)
        {
            _errorHandlers.Add(new KeyValuePair<string, Func<string>>(ExpressionHelper.GetMemberName(property), handler));
        }

        /// <summary>One step of a property path: listens to one object for one member.</summary>
        private sealed class PathSubscription
        {
            private readonly IList<MemberInfo> _members;
            private readonly int _index;
            private readonly Action _handler;
            private INotifyPropertyChanged _source;
            private PathSubscription _next;

            public PathSubscription(object source, IList<MemberInfo> members, int index, Action handler)
            {
                _members = members;
                _index = index;
                _handler = handler;
                Attach(source);
            }

            private void Attach(object source)
            {
                _source = source as INotifyPropertyChanged;
                if (_source != null)
                {
                    _source.PropertyChanged += OnSourceChanged;
                }
                if (_index + 1 < _members.Count)
                {
                    _next = new PathSubscription(ExpressionHelper.GetValue(source, _members[_index]), _members, _index + 1, _handler);
                }
            }

            public void Detach()
            {
                if (_source != null)
                {
                    _source.PropertyChanged -= OnSourceChanged;
                    _source = null;
                }
                _next?.Detach();
                _next = null;
            }

            private void OnSourceChanged(object sender, PropertyChangedEventArgs e)
            {
                if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != _members[_index].Name)
                {
                    return;
                }
                if (_index + 1 < _members.Count)
                {
                    _next?.Detach();
                    _next = new PathSubscription(ExpressionHelper.GetValue(sender, _members[_index]), _members, _index + 1, _handler);
                }
                _handler();
            }
        }
    }

    public abstract class WizardBaseViewModel : WindowBaseViewModel
    {
        private List<PageBaseViewModel> _pages;
        private int _currentIndex;
        private UIErrorCollection _errors = new UIErrorCollection();
        private readonly RelayCommand _nextCommand;
        private readonly RelayCommand _backCommand;
        private readonly RelayCommand _finishCommand;
        private readonly RelayCommand _cancelCommand;

        protected WizardBaseViewModel(IUnityContainer container)
            : base(container)
        {
            _nextCommand = new RelayCommand(o => Next(), o => CanGoNext);
            _backCommand = new RelayCommand(o => Back(), o => CanGoBack);
            _finishCommand = new RelayCommand(o => Finish(), o => CanFinish);
            _cancelCommand = new RelayCommand(o => Close(true));
        }

        /// <summary>The pages, in order; made by <see cref="CreatePages"/> on first use.</summary>
        protected abstract IEnumerable<PageBaseViewModel> CreatePages();

        public IList<PageBaseViewModel> Pages
        {
            get
            {
                EnsurePages();
                return _pages;
            }
        }

        public PageBaseViewModel CurrentPage
        {
            get
            {
                EnsurePages();
                return _pages.Count == 0 ? null : _pages[_currentIndex];
            }
        }

        /// <summary>The zero-based position of the current page.</summary>
        public int CurrentPageIndex
        {
            get
            {
                EnsurePages();
                return _currentIndex;
            }
        }

        public bool IsFirstPage => CurrentPageIndex == 0;

        public bool IsLastPage => CurrentPageIndex >= Pages.Count - 1;

        public bool CanGoNext => !IsLastPage && CurrentPage != null && CurrentPage.IsNextEnabled;

        public bool CanGoBack => !IsFirstPage;

        public bool CanFinish => IsLastPage && CurrentPage != null && CurrentPage.IsNextEnabled;

        public ICommand NextCommand => _nextCommand;
        public ICommand BackCommand => _backCommand;
        public ICommand FinishCommand => _finishCommand;
        public ICommand CancelWizardCommand => _cancelCommand;

        /// <summary>The errors of the last validation of a page.</summary>
        public UIErrorCollection Errors
        {
            get => _errors;
            private set
            {
                _errors = value ?? new UIErrorCollection();
                OnPropertyChanged(nameof(Errors));
            }
        }

        /// <summary>Validates the current page and, when it is valid, enters the next one.</summary>
        public bool Next()
        {
            if (!CanGoNext || !Validate())
            {
                return false;
            }
            MoveTo(_currentIndex + 1);
            return true;
        }

        /// <summary>Goes back to the previous page (no validation).</summary>
        public bool Back()
        {
            if (!CanGoBack)
            {
                return false;
            }
            Errors = new UIErrorCollection();
            MoveTo(_currentIndex - 1);
            return true;
        }

        /// <summary>
        /// Moves forward to the last page (validating each page left), validates it, commits every
        /// page in order and closes the wizard as accepted. false when a page stops it.
        /// </summary>
        public bool Finish()
        {
            EnsurePages();
            while (!IsLastPage)
            {
                if (!Next())
                {
                    return false;
                }
            }
            if (!CanFinish || !Validate())
            {
                return false;
            }
            foreach (var page in _pages)
            {
                page.Commit();
            }
            Close(false);
            return true;
        }

        private bool Validate()
        {
            Errors = CurrentPage.ValidatePage() ?? new UIErrorCollection();
            return Errors.Count == 0;
        }

        private void EnsurePages()
        {
            if (_pages != null)
            {
                return;
            }
            _pages = (CreatePages() ?? Enumerable.Empty<PageBaseViewModel>()).Where(p => p != null).ToList();
            foreach (var page in _pages)
            {
                page.PropertyChanged += OnPagePropertyChanged;
            }
            _currentIndex = 0;
            _pages.FirstOrDefault()?.LoadPageData();
        }

        private void MoveTo(int index)
        {
            _currentIndex = index;
            _pages[index].LoadPageData();
            OnPropertyChanged(nameof(CurrentPage));
            OnPropertyChanged(nameof(CurrentPageIndex));
            OnPropertyChanged(nameof(IsFirstPage));
            OnPropertyChanged(nameof(IsLastPage));
            RaiseNavigationChanged();
        }

        private void OnPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ReferenceEquals(sender, CurrentPage) &&
                (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(PageBaseViewModel.IsNextEnabled)))
            {
                RaiseNavigationChanged();
            }
        }

        private void RaiseNavigationChanged()
        {
            OnPropertyChanged(nameof(CanGoNext));
            OnPropertyChanged(nameof(CanGoBack));
            OnPropertyChanged(nameof(CanFinish));
            _nextCommand.RaiseCanExecuteChanged();
            _backCommand.RaiseCanExecuteChanged();
            _finishCommand.RaiseCanExecuteChanged();
        }
    }
}
