namespace _4n6UI.MVVM
{
    /// <summary>
    /// Base of the view models. Initialize runs once the view model is created and bound.
    /// </summary>
    public class ObservableViewModel : NotifyUIBase
    {
        public virtual void Initialize()
        {
        }
    }
}
