using System.Collections.ObjectModel;
using System.Linq;

namespace DryCleanApp
{
    public class LaundryViewModel : BaseModel
    {
        public ObservableCollection<Laundry> Laundries { get; } = new ObservableCollection<Laundry>();

        /// <summary>
        /// The registered laundries that are not deleted, then the tile that adds one (no name, so
        /// tapping it starts the scan).
        /// </summary>
        public void InitializeLaundries()
        {
            Laundries.Clear();
            foreach (var laundry in LaundriesUtils.GetLaundriesList().Where(l => !l.Deleted))
            {
                laundry.NameVisible = true;
                laundry.CanDelete = true;
                Laundries.Add(laundry);
            }
            Laundries.Add(new Laundry { Name = string.Empty, Image = "add_laundry", ImageVisible = true });
        }
    }
}
