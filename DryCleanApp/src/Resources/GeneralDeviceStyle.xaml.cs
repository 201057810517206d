/*
 * A XAML resource dictionary of device styles, compiled at build time, with one shared instance
 * made when the type initializes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DryCleanApp.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralDeviceStyle : ResourceDictionary
	{
        // Singleton
        public static GeneralDeviceStyle SharedInstance { get; }
            = new GeneralDeviceStyle();

        public GeneralDeviceStyle()
        {
            // Loads the entries declared in the XAML; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
