// Device stand-in for the native-dialog plug-in on Android: dialogs, toasts, mail, notifications and review prompts
// are written to DeviceLog instead of being shown.
public static class EtceteraAndroid
{
    public static void askForReviewSetButtonTitles(string remindMeLaterTitle, string dontAskAgainTitle, string rateItTitle) => DeviceLog.Record("askForReviewSetButtonTitles", remindMeLaterTitle, dontAskAgainTitle, rateItTitle);

    public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool useOldIntent) => DeviceLog.Record("askForReview", launchesUntilPrompt, hoursUntilFirstPrompt, hoursBetweenPrompts, title, message, useOldIntent);

    public static void askForReviewNow(string title, string message, bool useOldIntent) => DeviceLog.Record("askForReviewNow", title, message, useOldIntent);

    public static void resetAskForReview() => DeviceLog.Record("resetAskForReview");

    public static void showToast(string text, bool useShortDuration) => DeviceLog.Record("showToast", text, useShortDuration);

    public static void showAlert(string title, string message, string positiveButton) => DeviceLog.Record("showAlert", title, message, positiveButton);

    public static void showAlert(string title, string message, string positiveButton, string negativeButton) => DeviceLog.Record("showAlert", title, message, positiveButton, negativeButton);

    /// <summary>
    /// No button press or typed text ever comes back to the game here, while on a device the
    /// plug-in reports the user's answer after the dialog closes.
    /// </summary>
    public static void showAlertPrompt(string title, string message, string promptHint, string promptText, string positiveButton, string negativeButton) => DeviceLog.Record("showAlertPrompt", title, message, promptHint, promptText, positiveButton, negativeButton);

    public static void showAlertPromptWithTwoFields(string title, string message, string promptHintOne, string promptTextOne, string promptHintTwo, string promptTextTwo, string positiveButton, string negativeButton) => DeviceLog.Record("showAlertPromptWithTwoFields", title, message, promptHintOne, promptTextOne, promptHintTwo, promptTextTwo, positiveButton, negativeButton);

    public static void showProgressDialog(string title, string message) => DeviceLog.Record("showProgressDialog", title, message);

    public static void hideProgressDialog() => DeviceLog.Record("hideProgressDialog");

    public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML) => DeviceLog.Record("showEmailComposer", toAddress, subject, text, isHTML);

    public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML, string attachmentFilePath) => DeviceLog.Record("showEmailComposer", toAddress, subject, text, isHTML, attachmentFilePath);

    // Returns the notification's id.
    public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
    {
        DeviceLog.Record("scheduleNotification", secondsFromNow, title, subtitle, tickerText, extraData, requestCode);
        return DeviceLog.NextNotificationId();
    }

    public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, string smallIcon, string largeIcon, int requestCode)
    {
        DeviceLog.Record("scheduleNotification", secondsFromNow, title, subtitle, tickerText, extraData, smallIcon, largeIcon, requestCode);
        return DeviceLog.NextNotificationId();
    }

    public static void cancelAllNotifications() => DeviceLog.Record("cancelAllNotifications");

    public static void cancelNotification(int notificationId) => DeviceLog.Record("cancelNotification", notificationId);
}
