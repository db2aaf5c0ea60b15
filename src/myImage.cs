using System.Windows.Media.Imaging;

namespace WindowResView
{
    /// <summary>
    /// Holds one result image of a load case. It does not notify changes, because its values are
    /// set only in the constructor.
    /// </summary>
    public class myImage
    {
        #region Właściwości
        private int _id;
        private string _name;
        private BitmapImage _bmpImage;

        /// <summary>
        /// Id wyniku
        /// </summary>
        public int id
        {
            // Sorts the results and decides the unit and legend: 0 default (forces), 1 "R", 2 "U".
            get { return _id; }
            private set { _id = value; }
        }

        /// <summary>
        /// Nazwa wyniku
        /// </summary>
        public string name
        {
            get { return _name; }
            private set { _name = value; }
        }

        /// <summary>
        /// Plik graficzny z wynikami
        /// </summary>
        public BitmapImage bmpImage
        {
            // This is the frozen image loaded in ReadImageWpf; it is bound directly to the Image
            // control.
            get { return _bmpImage; }
            private set { _bmpImage = value; }
        }

        /// <summary>
        /// Konstruktor obiektu typu myImage
        /// </summary>
        /// <param name="id">ustawienie ID wyniku</param>
        /// <param name="name">ustawienie nazwy wyniku</param>
        /// <param name="bmpImage">ustawienie binarnego pliku graficznego</param>
        public myImage(int id, string name, BitmapImage bmpImage)
        {
            // Several results in one case can share the same id, e.g. two unknown names both get
            // 0.
            this.id = id;
            this.name = name;
            this.bmpImage = bmpImage;
        }
        #endregion
    }
}
