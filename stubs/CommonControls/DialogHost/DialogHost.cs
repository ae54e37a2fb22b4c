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
        private readonly Func<CommonDialog, bool> _showDialog;

        public DialogHostProxy(Func<System.Windows.Window, bool> showWindow, Func<Form, bool> showForm,
            Func<CommonDialog, bool> showDialog, Func<Func<IntPtr, bool>, bool> showComponent)
        {
            _showWindow = showWindow;
            _showDialog = showDialog;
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
    }

    /// <summary>Stands for the hosting studio's stack of open dialogs (its push and pop functions).</summary>
    public class DialogHostStackProxy : IDialogHostStack
    {
        public DialogHostStackProxy(Action<System.Windows.Window> pushWindow, Action popDialog)
        {
        }
    }
}
