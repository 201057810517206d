/*
 * Builds the tutorial's pages once, in the constructor. Four pages alternate between still images
 * and GIFs. They are followed by a closing page that offers the don't-show choice, which is preset
 * from the stored ViewTutorial value. Its texts come from Translations, so the model must be built
 * after Translations.Initialize.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace DryCleanApp
{
    public class TutorialViewModel : BaseModel
    {
        public List<TutorialModel> TutorialPages { get; }

        public TutorialViewModel()
        {
            TutorialPages = new List<TutorialModel>
            {
                new TutorialModel { Title = Translations.Get(Message.TutorialWelcome), Body = Translations.Get(Message.TutorialWelcomeBody), ImageSource = "tutorial_welcome", ImageVisible = true, NoGif = true },
                new TutorialModel { Description = Translations.Get(Message.TutorialScanCode), GifSource = "tutorial_scan.gif", GifVisible = true, Gif = true },
                new TutorialModel { Description = Translations.Get(Message.TutorialQrDelete), GifSource = "tutorial_swipe.gif", GifVisible = true, Gif = true },
                new TutorialModel { Title = Translations.Get(Message.TutorialLaundryMenu1), Body = Translations.Get(Message.TutorialLaundryMenu2), ImageSource = "tutorial_menu", ImageVisible = true, NoGif = true },
            };
            // The flag is set before the closing page is added, so only the first four pages get
            // the skip button.
            TutorialPages.ForEach(page => page.SkipButtonVisible = true);

            // The last page holds the don't-show box and the home button.
            var last = new TutorialModel { Title = Translations.Get(Message.TutorialStartApp), ImageSource = "tutorial_start", ImageVisible = true, NoGif = true, ViewTutorialVisible = true, DontShowMessage = Translations.Get(Message.DontShowNextStart) };
            last.HideTutorial = DependencyService.Get<IPreferencesService>().LoadBool("ViewTutorial");
            TutorialPages.Add(last);
        }
    }
}
