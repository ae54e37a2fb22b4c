/*
 * Forwards WPF validation errors raised on or bubbling up to an element to an ICommand attached to
 * that element, passing the ValidationErrorEventArgs as the command parameter; setting the
 * attached property registers the error handler and clearing it removes the handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs
{
	public class ValidationErrorToCommand
	{
		public static readonly DependencyProperty HandlerCommandProperty =
			DependencyProperty.RegisterAttached("HandlerCommand", typeof (ICommand), typeof (ValidationErrorToCommand), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnHandlerCommandChanged));

		private static void OnHandlerCommandChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			// Removing before adding keeps one handler when one command replaces another;
			// otherwise each error would execute the command twice.
			if (dependencyPropertyChangedEventArgs.OldValue != null)
                Validation.RemoveErrorHandler(dependencyObject, OnErrorRaised);
			if (dependencyPropertyChangedEventArgs.NewValue != null)
                Validation.AddErrorHandler(dependencyObject, OnErrorRaised);
		}

		private static void OnErrorRaised(object sender, ValidationErrorEventArgs e)
		{
            // The command is read when the error is raised, so it reflects the latest value set.
            GetHandlerCommand((UIElement)sender)?.Execute(e);
        }

		public static void SetHandlerCommand(UIElement element, ICommand value)
		{
			element.SetValue(HandlerCommandProperty, value);
		}

		public static ICommand GetHandlerCommand(UIElement element)
		{
			return (ICommand) element.GetValue(HandlerCommandProperty);
		}
	}
}
