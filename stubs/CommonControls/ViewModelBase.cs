// Stand-in for the maker's Obrotro.Console.CommonControls library: the view-model bases
// (ViewModelBase, WindowBaseViewModel), the message dialog service and the small types the
// dialogs exchange. No WPF type appears outside method bodies, so all of this runs under Mono.
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Obrotro.Console.CommonControls.DialogHost;
using Unity;

namespace Obrotro.Console.CommonControls
{
    /// <summary>Asks the user a yes/no question or tells about an error.</summary>
    public interface IMessageDialog
    {
        bool ShowQuestion(string message);
        void ShowError(string message);
    }

    /// <summary>The message dialog of the desktop: a WPF MessageBox captioned with the product name.</summary>
    public class MessageBoxDialog : IMessageDialog
    {
        public MessageBoxDialog(string caption)
        {
            Caption = caption ?? string.Empty;
        }

        public string Caption { get; }

        public bool ShowQuestion(string message)
        {
            return System.Windows.MessageBox.Show(message, Caption, System.Windows.MessageBoxButton.YesNo,
                       System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes;
        }

        public void ShowError(string message)
        {
            System.Windows.MessageBox.Show(message, Caption, System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Error);
        }
    }

    public class ViewModelBase : ModelBase
    {
        public ViewModelBase(IUnityContainer container)
            : this(container, false)
        {
        }

        /// <param name="container">The container this view model resolves its services from.</param>
        /// <param name="isChild">true when the container was created for this view model (a child container).</param>
        public ViewModelBase(IUnityContainer container, bool isChild)
        {
            Container = container;
        }

        public IUnityContainer Container { get; }

        /// <summary>The registered dispatcher, else the dispatcher of the current thread.</summary>
        public System.Windows.Threading.Dispatcher Dispatcher =>
            Container.IsRegistered<System.Windows.Threading.Dispatcher>()
                ? Container.Resolve<System.Windows.Threading.Dispatcher>()
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;

        /// <summary>The registered message dialog (resolved on each use).</summary>
        public IMessageDialog MessageDialog =>
            Container.IsRegistered<IMessageDialog>() ? Container.Resolve<IMessageDialog>() : new MessageBoxDialog(null);

        /// <summary>The registered dialog host, null when there is none.</summary>
        public IDialogHost DialogHost =>
            Container.IsRegistered<IDialogHost>() ? Container.Resolve<IDialogHost>() : null;

        /// <summary>Shows the view model in a window through the dialog host; true when the user accepted it.</summary>
        public bool Show(WindowBaseViewModel viewModel)
        {
            var host = DialogHost;
            return host != null && host.Show(viewModel);
        }

        public bool ShowQuestionMessage(string message)
        {
            return MessageDialog.ShowQuestion(message);
        }

        public void ShowErrorMessage(string message)
        {
            MessageDialog.ShowError(message);
        }
    }

    /// <summary>A view model shown in a window of its own.</summary>
    public class WindowBaseViewModel : ViewModelBase
    {
        public WindowBaseViewModel(IUnityContainer container)
            : base(container)
        {
        }

        public string WindowTitle
        {
            get => PropertyBag.Get(() => WindowTitle);
            set => PropertyBag.Set(() => WindowTitle, value);
        }

        /// <summary>true once the window was closed by <c>Close(false)</c>.</summary>
        public bool IsAccepted { get; private set; }

        /// <summary>Raised by <see cref="Close"/>; the window showing this view model closes on it.</summary>
        public event EventHandler RequestClose;

        protected void Close(bool isCancel)
        {
            IsAccepted = !isCancel;
            RequestClose?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The error messages of a page; empty when the page is valid.</summary>
    public class UIErrorCollection : Collection<string>
    {
    }

    /// <summary>A button that a dialog's view model asks its window frame to show.</summary>
    public class DialogContentControlCustomButton
    {
        public bool IsDefault { get; set; }
        public bool IsCancel { get; set; }
        public ICommand Pressed { get; set; }
        public string Text { get; set; }
    }
}
