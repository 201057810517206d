/*
 * Bindable data for one tutorial screen: text, image and GIF sources, visibility flags, and sizes
 * chosen by device size. Only HideTutorial raises change notification, and it persists its value
 * to preferences on every set.
 */
using Xamarin.Forms;

namespace DryCleanApp
{
    public class TutorialModel : BaseModel
    {
        bool _hideTutorial;

        public string ImageSource { get; set; }

        public string Description { get; set; }
        
        public string Title { get; set; }

        public string Body { get; set; }

        public string DontShowMessage { get; set; }

        public bool HideTutorial
        {
            get { return _hideTutorial; }
            // The field is stored first and then saved under the ViewTutorial key. If getting the
            // service or saving throws, the catch swallows it, the field keeps the new value and
            // no change notification is raised.
            set
            {
                try
                {
                    _hideTutorial = value;
                    var prefSrv = DependencyService.Get<IPreferencesService>(DependencyFetchTarget.GlobalInstance);
                    prefSrv.SaveBool("ViewTutorial", value);
                    OnPropertyChanged(nameof(HideTutorial));
                }
                catch
                {

                }
            }
        }

        public bool ViewTutorialVisible { get; set; }

        public bool SkipButtonVisible { get; set; }

        /// <summary>
        /// Sizes are recomputed on each read and raise no change notification; small devices get
        /// images 250 tall instead of 400 and 100 wide instead of 150.
        /// </summary>
        public int ImageHeight
        {
            get
            {
                if (!DeviceUtils.IsSmallDevice())
                {
                    return 400;
                }
                else
                {
                    return 250;
                }
            }
        }

        public int ImageWidth
        {
            get
            {
                if (!DeviceUtils.IsSmallDevice())
                {
                    return 150;
                }
                else
                {
                    return 100;
                }
            }
        }

        /// <summary>
        /// GIF dimensions halve on small devices, so 600 by 300 becomes 300 by 150.
        /// </summary>
        public int GifHeight
        {
            get
            {
                if (!DeviceUtils.IsSmallDevice())
                {
                    return 600;
                }
                else
                {
                    return 300;
                }
            }
        }

        public int GifWidth
        {
            get
            {
                if (!DeviceUtils.IsSmallDevice())
                {
                    return 300;
                }
                else
                {
                    return 150;
                }
            }
        }

        public bool ImageVisible { get; set; }

        public bool GifVisible { get; set; }

        public string GifSource { get; set; }

        public bool NoGif { get; set; }

        public bool Gif { get; set; }


        /// <summary>
        /// Does nothing, so every flag starts false and every string null until set.
        /// </summary>
        public TutorialModel()
        {
        }
    }
}
