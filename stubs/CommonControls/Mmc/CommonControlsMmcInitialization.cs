// Stand-in for the maker's Obrotro.Console.CommonControls library, Mmc part: registers the dialog
// host of a desktop console, which shows windows modally itself (Window.ShowDialog) and file
// dialogs through CommonDialog.ShowDialog.
using System;
using System.Linq;
using Obrotro.Console.CommonControls.DialogHost;
using Unity;

namespace Obrotro.Console.CommonControls.Mmc
{
    public static class CommonControlsMmcInitialization
    {
        public static void Initialize(IUnityContainer container)
        {
            container.RegisterInstance<IDialogHost>(new LocalDialogHost());
        }
    }

    /// <summary>Shows windows and common dialogs modally on this desktop.</summary>
    internal class LocalDialogHost : IDialogHost
    {
        public bool Show(WindowBaseViewModel viewModel)
        {
            var window = WindowFrames.Create(viewModel);
            var application = System.Windows.Application.Current;
            var owner = application?.Windows.OfType<System.Windows.Window>().FirstOrDefault(w => w.IsActive)
                        ?? application?.MainWindow;
            if (owner != null && owner != window && owner.IsVisible)
            {
                window.Owner = owner;
                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            }
            window.ShowDialog();
            return viewModel.IsAccepted;
        }

        public bool ShowDialog(System.Windows.Forms.CommonDialog dialog)
        {
            return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }
    }
}
