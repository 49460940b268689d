using System;
using System.Windows;

namespace _4n6UI.MVVM
{
    /// <summary>
    /// A view and its view model. The view is what a ContentControl shows for the pair.
    /// </summary>
    public class ViewVMBase<T> where T : ObservableViewModel
    {
        public ViewVMBase(object view, T viewModel)
        {
            View = view;
            ViewModel = viewModel;
        }

        public object View { get; }

        public T ViewModel { get; }
    }

    public static class ViewVMBase
    {
        /// <summary>
        /// Creates a new view and view model on every call, binds the view to the view model, then
        /// initializes the view model.
        /// </summary>
        public static ViewVMBase<T> GetInstance<T>(Type viewType, Type viewModelType) where T : ObservableViewModel
        {
            FrameworkElement view = (FrameworkElement)Activator.CreateInstance(viewType);
            T viewModel = (T)Activator.CreateInstance(viewModelType);
            view.DataContext = viewModel;
            viewModel.Initialize();
            return new ViewVMBase<T>(view, viewModel);
        }
    }
}
