// Stand-in for the suite's MiraLor.ViewModelBase (commonDotNet).
using System.ComponentModel;

namespace MiraLor
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged by name.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
