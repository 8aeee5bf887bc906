// Device stand-in for the native-dialog plug-in on iOS: alerts, the activity view, mail and review prompts are
// written to DeviceLog instead of being shown.
public static class EtceteraBinding
{
    public static void askForReview(int launchCount, float hoursBetweenPrompts, string title, string message, string iTunesAppId) => DeviceLog.Record("askForReview", launchCount, hoursBetweenPrompts, title, message, iTunesAppId);

    public static void askForReview(string title, string message, string iTunesAppId) => DeviceLog.Record("askForReview", title, message, iTunesAppId);

    public static void showAlertWithTitleMessageAndButtons(string title, string message, string button) => DeviceLog.Record("showAlertWithTitleMessageAndButtons", title, message, button);

    /// <summary>
    /// No tapped button is ever reported back here, while on a device the plug-in tells the game
    /// which button was chosen.
    /// </summary>
    public static void showAlertWithTitleMessageAndButtons(string title, string message, string[] buttons) => DeviceLog.Record("showAlertWithTitleMessageAndButtons", title, message, buttons);

    public static void showBezelActivityViewWithLabel(string label) => DeviceLog.Record("showBezelActivityViewWithLabel", label);

    public static void hideActivityView() => DeviceLog.Record("hideActivityView");

    public static void showMailComposer(string toAddress, string subject, string body, bool isHTML) => DeviceLog.Record("showMailComposer", toAddress, subject, body, isHTML);

    public static void showMailComposerWithAttachment(string filePathToAttachment, string attachmentMimeType, string attachmentFilename, string toAddress, string subject, string body, bool isHTML) => DeviceLog.Record("showMailComposerWithAttachment", filePathToAttachment, attachmentMimeType, attachmentFilename, toAddress, subject, body, isHTML);
}
