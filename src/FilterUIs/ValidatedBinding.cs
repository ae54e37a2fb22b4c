using System;
using System.Windows.Data;
using System.Reflection;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs
{
	public class ValidatedBinding : Binding
	{
		public ValidatedBinding()
		{
			InitializeBinding();
		}

		public ValidatedBinding(string path)
			: base(path)
		{
			InitializeBinding();
		}

		private void InitializeBinding()
		{
			ValidatesOnExceptions = true;
			NotifyOnValidationError = true;

			// This makes sure the source returns the inner exception when thrown by the target
			UpdateSourceExceptionFilter += (object exp, Exception e) =>
			{
				// Reflection-invoked setters wrap the real error, so unwrap it for a readable
				// message. With no inner exception, null is returned and the error is dropped.
				if (e is TargetInvocationException)
				{
					Exception innerE = e.InnerException;
					return (innerE != null) ? innerE.Message : null;
				}

				return e.Message;
			};
		}
	}
}
