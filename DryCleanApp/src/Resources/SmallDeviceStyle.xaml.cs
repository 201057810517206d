/*
 * Code-behind for a XAML resource dictionary compiled at build time, with one shared instance
 * built when the type is first used.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DryCleanApp.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallDeviceStyle : ResourceDictionary
	{
        // Singleton
        public static SmallDeviceStyle SharedInstance { get; }
            = new SmallDeviceStyle();

        public SmallDeviceStyle()
        {
            // Loads the resources declared in the XAML.
            InitializeComponent();
        }
    }
}
