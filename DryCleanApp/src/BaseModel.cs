using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DryCleanApp
{
    /// <summary>
    /// Base of the bound models: raises PropertyChanged for the named property.
    /// </summary>
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
