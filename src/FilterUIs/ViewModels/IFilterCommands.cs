using System.Windows.Input;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    /// <summary>
    /// Both setters are part of the contract, so every implementation must let callers replace
    /// either command.
    /// </summary>
    public interface IFilterCommands
    {
        /// <summary>
        /// Command that adds an instance of the filter.
        /// </summary>
        ICommand AddCommand { get; set; }

        /// <summary>
        /// Command that removes an instance of the filter.
        /// </summary>
        ICommand RemoveCommand { get; set; }
    }
}
