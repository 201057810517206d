/*
 * Gives the screen shown before scanning its texts, taken from Translations when the model is
 * built, plus a settable Hide flag.
 */
namespace DryCleanApp
{
    public class BeforeScanViewModel : BaseModel
    {
        public string BeforeScanMessage { get; } = Translations.Get(Message.BeforeScanMessage);

        public string DontShowMessage { get; } = Translations.Get(Message.DontShowNextStart);

        public string ContinueMessage { get; } = Translations.Get(Message.Continue);

        public bool Hide { get; set; }
    }
}
