/*
 * Wraps MessageBox.Show so that every box shows right-aligned, right-to-left text with a fixed
 * Persian caption for its kind. Error, warning and information boxes have one OK button; the
 * question box has Yes and No.
 */
using System;
using System.Windows.Forms;

namespace RALVORIA.UI
{
	/// <summary>
	/// Message boxes with Persian captions, read right to left.
	/// </summary>
	public class FMessageBox
	{
		private const MessageBoxOptions RightToLeftOptions = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;

		public static void ShowError(string message)
		{
			MessageBox.Show(message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, RightToLeftOptions);
		}

		public static void ShowWarning(string message)
		{
			MessageBox.Show(message, "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, RightToLeftOptions);
		}

		public static void ShowInformation(string message)
		{
			MessageBox.Show(message, "پیام", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, RightToLeftOptions);
		}

		public static DialogResult ShowQuestion(string message)
		{
			// Button2 makes No the default, so pressing Enter answers No; the caller gets the
			// pressed button as the returned DialogResult.
			return MessageBox.Show(message, "سوال", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, RightToLeftOptions);
		}
	}
}
