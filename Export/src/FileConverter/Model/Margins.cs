/*
 * Holds four integers named Left, Right, Top and Bottom as bindable values. Each setter returns
 * early on an unchanged value and otherwise raises PropertyChanged with the property's name.
 * Nothing checks range or units, so negative values are kept.
 */
using _4n6UI.MVVM;

namespace FileConverter.Model
{
    public class Margins : NotifyUIBase
    {
        #region Property

        /// <summary>
        /// Fields start at zero and the class declares no constructor, so a new instance sends no
        /// notifications until a value changes.
        /// </summary>
        private int left;		
		public int Left 
        { 
            get
            {
                return left; 
            }
            set
            {
                if (left == value)
                    return;

                this.left = value;
                OnPropertyChanged("Left");
            }
        }

        private int right;		
		public int Right 
        { 
            get
            {
                return right; 
            }
            set
            {
                if (right == value)
                    return;

                this.right = value;
                OnPropertyChanged("Right");
            }
        }

        private int top;		
		public int Top 
        { 
            get
            {
                return top; 
            }
            set
            {
                if (top == value)
                    return;

                this.top = value;
                OnPropertyChanged("Top");
            }
        }

        private int bottom;		
		public int Bottom 
        { 
            get
            {
                return bottom; 
            }
            set
            {
                if (bottom == value)
                    return;

                this.bottom = value;
                OnPropertyChanged("Bottom");
            }
        }

        #endregion
    }
}
