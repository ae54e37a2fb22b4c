using System.Windows.Input;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public interface IFilterCommands
    {
        /// <summary>
        /// Command to for changes to the filter.
        /// </summary>
        ICommand AddCommand { get; set; }

        /// <summary>
        /// Command to for changes to the filter.
        /// </summary>
        ICommand RemoveCommand { get; set; }
    }
}
