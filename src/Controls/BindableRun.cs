/*
 * Exposes a bindable string on a WPF Run: each time BoundText changes through the dependency
 * property system, the change callback copies the new value into the Run's own Text.
 */
using System.Windows;
using System.Windows.Documents;

namespace Obrotro.GroupPolicy.ToStudioUI.Controls
{
    public class BindableRun : Run
    {
        public static readonly DependencyProperty BoundTextProperty = DependencyProperty.Register(
                                                                                              "BoundText",
                                                                                              typeof (string), 
                                                                                              typeof (BindableRun), 
                                                                                              new PropertyMetadata(OnBoundTextChanged));

        /// <summary>
        /// WPF calls this on every BoundText change. Casting to Run is enough because only Text is
        /// written, and a null new value is passed on to Text as is.
        /// </summary>
        private static void OnBoundTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Run run = (Run) d;
            run.Text = (string) e.NewValue;
        }

        public string BoundText
        {
            get { return (string) GetValue(BoundTextProperty); }

            set { SetValue(BoundTextProperty, value); }
        }
    }
}
