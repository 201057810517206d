/*
 * Maps each Message key to its English text in one static dictionary. Initialize swaps the empty
 * starting dictionary for the full table, and Get reads from it. Before Initialize runs, or for a
 * key missing from the table, Get returns the key's enum name. Texts read too early, such as in
 * property initializers of models built before start-up, therefore show names instead of
 * sentences.
 */
using System.Collections.Generic;

namespace DryCleanApp
{
    /// <summary>
    /// The app's texts by Message key. Initialize loads them once at start.
    /// </summary>
    public static class Translations
    {
        static Dictionary<Message, string> _texts = new Dictionary<Message, string>();

        public static void Initialize()
        {
            // The table is assigned whole instead of being filled in place, so a second call
            // rebuilds it and readers see either the old table or the new one.
            _texts = new Dictionary<Message, string>
            {
                { Message.Yes, "Yes" },
                { Message.No, "No" },
                { Message.CancelLaundry, "Do you want to remove {0}?" },
                { Message.ConnectionError, "Connection error. Try again later." },
                { Message.TutorialWelcome, "Welcome" },
                { Message.TutorialWelcomeBody, "Keep your laundries at hand: their services, your QR code and their notifications." },
                { Message.TutorialScanCode, "Tap the + tile and scan the code your laundry gave you to add it." },
                { Message.TutorialQrDelete, "Swipe a laundry's tile to show your QR code or to remove the laundry." },
                { Message.TutorialLaundryMenu1, "Tap a laundry to open its page" },
                { Message.TutorialLaundryMenu2, "From the menu you reach your notifications and this tutorial." },
                { Message.TutorialStartApp, "You are ready to start!" },
                { Message.DontShowNextStart, "Don't show at next start" },
                { Message.Skip, "Skip" },
                { Message.WrongCode, "Wrong code" },
                { Message.Continue, "Continue" },
                { Message.BeforeScanMessage, "Frame the QR code your laundry gave you to add the laundry." },
                { Message.Notifications, "Notifications" },
                { Message.ItemsReady, "Your items are ready" },
            };
        }

        /// <summary>
        /// Texts that hold placeholders, such as CancelLaundry's {0}, come back raw, and callers
        /// must format them themselves.
        /// </summary>
        public static string Get(Message message)
        {
            return _texts.TryGetValue(message, out var text) ? text : message.ToString();
        }
    }
}
