/*
 * Holds the add and remove commands that FilterBase editors forward to, passing themselves.
 */
using System.Windows.Input;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class FilterCommands : IFilterCommands
    {
        public ICommand AddCommand { get; set; }
        public ICommand RemoveCommand { get; set; }
    }
}
