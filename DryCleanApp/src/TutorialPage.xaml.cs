using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DryCleanApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TutorialPage : ContentPage
    {
        public TutorialPage()
        {
            InitializeComponent();

            BindingContext = new TutorialViewModel();
        }

        /// <summary>
        /// Each page's close icon.
        /// </summary>
        private void Button_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                Navigation.PopModalAsync();
            }
            catch { } // catch if no page can pop
        }

        /// <summary>
        /// The last page's home button: closes the tutorial, then has MainPage show the laundry
        /// list. "Home" is sent once the tutorial is closed, as MainPage listens only while shown.
        /// </summary>
        private async void HomeButton_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                await Navigation.PopModalAsync();
                MessagingCenter.Send(this, "Home");
            }
            catch { } // catch if no page can pop
        }


        private void CarouselView_SizeChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Remove indicator view height from carousel height request
                double height = StackMain.Height - IndicatorView.Height;
                // Leaves room for the dots below; a 700 stack with a 40 indicator gives the
                // carousel 660.
                CarouselView.HeightRequest = height;
            } catch { }
        }
    }
}
