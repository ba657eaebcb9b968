/*
 * Holds one bindable row of a column name, a selected flag and a stream GUID string, and raises
 * PropertyChanged with the property's name from every setter so bound UI refreshes.
 */
using System.ComponentModel;

namespace StreamingServerServiceConfigurationToolWCF
{
    public class UICheck : INotifyPropertyChanged
    {
        private bool _columnSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local so a subscriber detaching between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Leaves both strings empty and the flag false.
        /// </summary>
        public UICheck()
        {
        }

        private string _columnName = "";
        private string _streamGuid = "";

        /// <summary>
        /// Assigns through the setters, so three change events fire, though no one can be
        /// subscribed yet.
        /// </summary>
        public UICheck(string name, bool chked, string guidId)
        {
            ColumnName = name;
            ColumnSelected = chked;
            StreamGuid = guidId;
        }

        public bool ColumnSelected
        {
            get { return _columnSelected; }
            set
            {
                _columnSelected = value;
                // Fires on every set, even when the value is unchanged; the string must match the
                // property name exactly for bindings to react.
                OnPropertyChanged("ColumnSelected");
            }
        }

        public string ColumnName
        {
            get { return _columnName; }
            set
            {
                _columnName = value;
                OnPropertyChanged("ColumnName");
            }
        }

        public string StreamGuid
        {
            get { return _streamGuid; }
            set
            {
                _streamGuid = value;
                OnPropertyChanged("StreamGuid");
            }
        }
    }
}
