// Stand-in for the maker's Obrotro.Console.CommonControls library, Commands part: ICommand
// implementations over delegates.
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Obrotro.Console.CommonControls.Commands
{
    /// <summary>A command that runs a delegate with the command parameter.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;
        private EventHandler _canExecuteChanged;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>Raised by <see cref="RaiseCanExecuteChanged"/>, and by WPF whenever it requeries commands.</summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                _canExecuteChanged += value;
                try { RequerySuggested.Add(value); } catch (Exception) { /* no WPF here (Mono) */ }
            }
            remove
            {
                _canExecuteChanged -= value;
                try { RequerySuggested.Remove(value); } catch (Exception) { /* no WPF here (Mono) */ }
            }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                _execute(parameter);
            }
        }

        public void RaiseCanExecuteChanged()
        {
            _canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A command that runs a parameterless delegate.</summary>
    public class SimpleCommand : RelayCommand
    {
        public SimpleCommand(Action execute, Func<bool> canExecute = null)
            : base(o => execute(), canExecute == null ? (Predicate<object>)null : o => canExecute())
        {
        }
    }

    /// <summary>
    /// The hook to WPF's CommandManager, kept in methods of their own so that a runtime without
    /// PresentationCore fails only here (caught by the callers), never in the command classes.
    /// </summary>
    internal static class RequerySuggested
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(EventHandler handler)
        {
            CommandManager.RequerySuggested += handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Remove(EventHandler handler)
        {
            CommandManager.RequerySuggested -= handler;
        }
    }
}
