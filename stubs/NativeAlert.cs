/*
 * Stand-in for the phone's native dialog plug-in: the dialog is printed, and the host answers it
 * through NativeAlertListener.Answer, which raises onFinish with the button or onCancel. A dialog
 * takes one answer.
 */
using System;

namespace NativeAlert
{
	public static class AndroidNativeAlert
	{
		public static void ShowAlert(string title, string message, string yes, string no)
		{
			UnityEngine.Debug.Log("dialog: " + title + message + " [" + yes + "] [" + no + "]");
			NativeAlertListener.open = true;
		}
	}
}

public static class NativeAlertListener
{
	public static event Action<string> onFinish;
	public static event Action onCancel;

	internal static bool open;

	public static void Answer(string button)
	{
		if (!open)
		{
			UnityEngine.Debug.Log("no dialog is open");
			return;
		}
		open = false;
		if (button == "cancel") onCancel?.Invoke();
		else onFinish?.Invoke(button);
	}
}
