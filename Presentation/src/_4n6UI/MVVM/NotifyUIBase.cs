using System.ComponentModel;

namespace _4n6UI.MVVM
{
    /// <summary>
    /// Bindable base of the models. OnPropertyChanged, NotifyPropertyChanged and FirePropertyChanged
    /// are the three names the model files use for the same notification.
    /// </summary>
    public class NotifyUIBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        public void FirePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
