/*
 * Shows WPF message boxes that all share one caption, and switches the application-wide mouse
 * cursor, behind IViewServices. The dialogs below hand a new instance to their view models.
 */
using System;
using System.Windows;
using System.Windows.Input;
using IxsaVan.Interfaces;

namespace IxsaVan
{
	public class ViewServices : IViewServices
	{
		public void ShowInfo(string message)
		{
			MessageBox.Show(message, "Atenção", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		public void ShowError(string message)
		{
			MessageBox.Show(message, "Atenção", MessageBoxButton.OK, MessageBoxImage.Hand);
		}

		public void ShowError(Exception exception)
		{
			// Shows only the innermost exception's message, so the text of any wrapping exceptions
			// is not shown.
			MessageBox.Show(exception.GetBaseException().Message, "Atenção", MessageBoxButton.OK, MessageBoxImage.Hand);
		}

		public bool Confirm(string message)
		{
			// Any result other than Yes gives false.
			return MessageBox.Show(message, "Atenção", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
		}

		public MessageBoxResult ConfirmCancel(string message)
		{
			return MessageBox.Show(message, "Atenção", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
		}

		public void ShowWaitCursor()
		{
			Mouse.OverrideCursor = Cursors.Wait;
		}

		public void ShowDefaultCursor()
		{
			Mouse.OverrideCursor = Cursors.Arrow;
		}
	}
}
