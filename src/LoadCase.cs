using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace WindowResView
{
    /// <summary>
    /// One load case groups all result images whose file names start with the same two-digit
    /// number.
    /// </summary>
    public class LoadCase : INotifyPropertyChanged
    {
        #region PropertySetup
        private ObservableCollection<myImage> _results;
        private int _id;
        private string _name;

        /// <summary>
        /// Kept out of serialization so that subscribed handlers are not serialized along with the
        /// object.
        /// </summary>
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate (object sender, PropertyChangedEventArgs e) { };
        #endregion
        #region PropertyChange
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter raises its own
        /// name.
        /// </summary>
        private void NotifyChange([CallerMemberName] string propertyChange = "")
        {
            // The event starts with an empty delegate, so it is never null unless every handler is
            // removed.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyChange));
        }
        #endregion
        #region PropertyDefinition
        //Zmiana każdej z wartości wywołuje metode NotifyChange
        //Informuje, że dana właściwość się zmieniła
        public ObservableCollection<myImage> results
        {
            get { return _results; }
            // Replacing the collection notifies bindings; adding items is reported by the
            // ObservableCollection itself.
            set { _results = value; NotifyChange(); }
        }

        /// <summary>
        /// Numer obciążenia
        /// </summary>
        public int id
        {
            get { return _id; }
            // The id raises no notification; it only changes in the constructor, before anything
            // binds.
            private set { _id = value; }
        }

        /// <summary>
        /// Nazwa obciążenia
        /// </summary>
        public string name
        {
            get { return _name; }
            private set { _name = value; NotifyChange(); }
        }
        #endregion

        #region CTOR
        /// <summary>
        /// Konstruktor LoadCase. Domyślnie nie tworzy rezultatów.
        /// </summary>
        /// <param name="id">Id obciążenia</param>
        /// <param name="name">Nazwa obciążenia</param>
        public LoadCase(int id, string name)
        {
            this.id = id;
            this.name = name;
            // Starts empty; images are appended through AddNewImageData.
            results = new ObservableCollection<myImage>();
        }
        #endregion

        #region Public
        /// <summary>
        /// Metoda dodająca nowy rezultat do danego obciążenia
        /// </summary>
        /// <param name="name">Nazwa wyniku</param>
        /// <param name="bmpImg">Plik z obrazem</param>
        public void AddNewImageData(int id, string name, BitmapImage bmpImg)
        {
            // Results stay in insertion order until sorted by id.
            myImage newImg = new myImage(id, name, bmpImg);
            results.Add(newImg);
        }
        #endregion
    }
}
