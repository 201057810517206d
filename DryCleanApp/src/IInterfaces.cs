/*
 * Declares a set of message keys and two service contracts: one shows a short text message, the
 * other saves and loads strings, string arrays and booleans by string key.
 */
using System;

namespace DryCleanApp
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting one shifts every
    /// later value.
    /// </summary>
    public enum Message
    {
        Yes,
        No,
        CancelLaundry,
        ConnectionError,
        TutorialWelcome,
        TutorialWelcomeBody,
        TutorialScanCode,
        TutorialQrDelete,
        TutorialLaundryMenu1,
        TutorialLaundryMenu2,
        TutorialStartApp,
        DontShowNextStart,
        Skip,
        WrongCode,
        Continue,
        BeforeScanMessage,
        Notifications,
        ItemsReady,
    };

    public interface IToastMessage
    {
        void Show(string message);
    }

    public interface IPreferencesService
    {
        void SaveStringArray(String key, string value);
        void SaveBool(String key, bool value);
        void SaveString(String key, string value);
        String[] LoadArray(String key);
        String LoadString(String key);
        bool LoadBool(String key);
    }
}
