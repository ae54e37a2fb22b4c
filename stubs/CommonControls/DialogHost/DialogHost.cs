// Stand-in for the maker's Obrotro.Console.CommonControls library, DialogHost part: the service
// that shows a view model in a window (or a WinForms common dialog), and the proxies that route
// this to the hosting studio's own functions.
using System;
using System.Windows.Forms;
using Unity;

namespace Obrotro.Console.CommonControls.DialogHost
{
    public interface IDialogHost
    {
        /// <summary>Shows the view model in a window; true when the user accepted it.</summary>
        bool Show(WindowBaseViewModel viewModel);

        /// <summary>Shows a file (or other common) dialog; true when the user confirmed it.</summary>
        bool ShowDialog(CommonDialog dialog);
    }

    /// <summary>The stack of the host's open dialogs.</summary>
    public interface IDialogHostStack
    {
    }

    /// <summary>A dialog host that hands the windows it builds to the hosting studio's functions.</summary>
    public class DialogHostProxy : IDialogHost
    {
        private readonly Func<System.Windows.Window, bool> _showWindow;
        private readonly Func<Form, bool> _showForm;
        private readonly Func<CommonDialog, bool> _showDialog;
        private readonly Func<Func<IntPtr, bool>, bool> _showComponent;

        public DialogHostProxy(Func<System.Windows.Window, bool> showWindow, Func<Form, bool> showForm,
            Func<CommonDialog, bool> showDialog, Func<Func<IntPtr, bool>, bool> showComponent)
        {
            _showWindow = showWindow;
            _showForm = showForm;
            _showDialog = showDialog;
            _showComponent = showComponent;
        }

        /// <summary>
        /// Builds the window frame of the view model (a wizard frame for a wizard) and lets the host
        /// show it; true when the view model was closed as accepted. (The window closes itself
        /// without a DialogResult, so what the host's ShowDialog returns tells nothing.)
        /// </summary>
        public bool Show(WindowBaseViewModel viewModel)
        {
            var window = WindowFrames.Create(viewModel);
            _showWindow(window);
            return viewModel.IsAccepted;
        }

        public bool ShowDialog(CommonDialog dialog)
        {
            return _showDialog(dialog);
        }

        /// <summary>Lets the host show a WinForms form; false when the host gave no function for it.</summary>
        public bool ShowForm(Form form)
        {
            return _showForm != null && _showForm(form);
        }

        /// <summary>Lets the host show a native component given its parent window handle.</summary>
        public bool ShowComponent(Func<IntPtr, bool> showWithParent)
        {
            return _showComponent != null && _showComponent(showWithParent);
        }
    }

    /// <summary>Routes pushes and pops of dialogs to the hosting studio's functions.</summary>
    public class DialogHostStackProxy : IDialogHostStack
    {
        private readonly Action<System.Windows.Window> _pushWindow;
        private readonly Action _popDialog;

        public DialogHostStackProxy(Action<System.Windows.Window> pushWindow, Action popDialog)
        {
            _pushWindow = pushWindow;
            _popDialog = popDialog;
        }

        public void Push(System.Windows.Window window)
        {
            _pushWindow(window);
        }

        public void Pop()
        {
            _popDialog();
        }
    }
}
