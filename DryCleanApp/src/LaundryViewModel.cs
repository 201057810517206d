using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FENLEVIA.Common.Utils;
using Xamarin.Forms;

namespace DryCleanApp
{
    public class LaundryViewModel : BaseModel
    {
        public ObservableCollection<Laundry> Laundries { get; } = new ObservableCollection<Laundry>();

        /// <summary>
        /// The registered laundries that are not deleted, then the tile that adds one (no name, so
        /// tapping it starts the scan). The push token is sent in the background to the laundries
        /// that have not had it yet: one just added, or one a failed send missed.
        /// </summary>
        public void InitializeLaundries()
        {
            Laundries.Clear();
            var laundries = LaundriesUtils.GetLaundriesList();
            foreach (var laundry in laundries.Where(l => !l.Deleted))
            {
                laundry.NameVisible = true;
                laundry.CanDelete = true;
                Laundries.Add(laundry);
            }
            Laundries.Add(new Laundry { Name = string.Empty, Image = "add_laundry", ImageVisible = true });

            var token = DependencyService.Get<IPreferencesService>().LoadString("FCM_TOKEN");
            if (!StringUtils.IsNullOrEmpty(token) && laundries.Any(l => !l.TokenSent))
            {
                Task.Run(() => LaundriesUtils.SendNotificationToken(LaundriesUtils.GetLaundriesList(), token, false));
            }
        }
    }
}
