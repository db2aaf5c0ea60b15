using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace WindowResView
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Pola
        private int myCanvasHeight;
        private int myCanvasWidth;
        private string _mainPath;
        private ObservableCollection<LoadCase> _loadCases;
        private LoadCase _currentLoadCase;
        private int _currentResultId;
        private string _unit;
        private myImage _currentResult;
        private bool _legendVisible;

        //PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged = delegate (object sender, PropertyChangedEventArgs e) { };
        #endregion
        #region Powiadamianie
        private void NotifyChange([CallerMemberName] string propertyChange = "")
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyChange));
        }
        #endregion

        #region Właściwości
        public string mainPath
        {
            get { return _mainPath; } set { _mainPath = value; NotifyChange(); }
        }

        /// <summary>
        /// Kolekcja przypadków obciążeń
        /// </summary>
        public ObservableCollection<LoadCase> loadCases
        {
            get { return _loadCases; }
            set { _loadCases = value; NotifyChange(); }
        }

        /// <summary>
        /// Aktywny przypadek obciążenia
        /// </summary>
        public LoadCase currentLoadCase
        {
            get { return _currentLoadCase; }
            set
            {
                // Keeps the same result index (forces, reactions or displacements) when switching
                // to another load case.
                int temp_CurrentResultId = currentResultId;
                _currentLoadCase = value;
                NotifyChange();
                // Assigning again refreshes currentResult, unit and legend for the new case; this
                // runs after NotifyChange so the results grid is already rebound.
                currentResultId = temp_CurrentResultId;
            }
        }

        /// <summary>
        /// Indeks na liście dostępnych rezultatów dla aktywnego przypadku obc.
        /// </summary>
        public int currentResultId
        {
            get { return _currentResultId; }
            set
            {
                _currentResultId = value;
                NotifyChange();
                // An index of -1 or past the end shows no result. currentLoadCase must not be null
                // unless the index is -1.
                if (_currentResultId != -1 && currentLoadCase.results != null && currentLoadCase.results.Count > _currentResultId)
                { currentResult = currentLoadCase.results[_currentResultId]; }
                else currentResult = null;
                // The legend is shown only for the forces result (id 0).
                legendVisible = currentResult != null && currentResult.id == 0;
                unit = setUnit();
            }
        }

        /// <summary>
        /// Jednostka dla danego rezultatu
        /// </summary>
        public string unit
        {
            get { return _unit; }
            set { _unit = value; NotifyChange(); }
        }

        /// <summary>
        /// Dostęp do wybranego wyniku
        /// </summary>
        public myImage currentResult
        {
            get { return _currentResult; }
            set { _currentResult = value; NotifyChange(); }
        }

        /// <summary>
        /// Wyświetlenie legendy
        /// </summary>
        public bool legendVisible
        {
            get { return _legendVisible; }
            set { _legendVisible = value; NotifyChange(); }
        }
        #endregion
        #region OkienkoGłówne
        /// <summary>
        /// konstruktor głównego okna aplikacji
        /// </summary>
        public MainWindow(string mainPath)
        {
            // DataContext is set and images are loaded before InitializeComponent, so bindings
            // find the data when they are created.
            this.mainPath = mainPath;
            this.DataContext = this;
            loadCases = new ObservableCollection<LoadCase>();
            ReadBMPfiles();
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Selecting the first case triggers currentResultId, which shows its first result.
            if (loadCases.Count > 0)
            {
                currentLoadCase = loadCases[0];
            }
            else
            {
                // -1 clears the unit and legend before the window closes.
                currentResultId = -1;
                MessageBox.Show("Nie znaleziono żadnych obrazów z rezultatami. Okno zostanie zamknięte.",
                    "Podgląd wyników", MessageBoxButton.OK, MessageBoxImage.Hand);
                Close();
            }
        }

        /// <summary>
        /// Ustawienie jednostki zależnie od rezultatu
        /// </summary>
        private string setUnit()
        {
            // Decided by the shown result's id from setID: 0 forces, 1 reactions ("R"), 2
            // displacements ("U"); no result shown gives an empty unit.
            if (currentResult == null) return "";
            switch (currentResult.id)
            {
                case 0: return "[kN] [kNm]";
                case 1: return "[kN]";
                case 2: return "[mm]";
                default: return "";
            }
        }

        /// <summary>
        /// Metoda wyszukuje pliki graficzne *.png (a gdy ich brak *.bmp) w danym folderze.
        /// </summary>
        private void ReadBMPfiles()
        {
            // Only the top folder is searched. BMP files are used only when there are no PNG files
            // at all.
            List<string> fileList = Directory.GetFiles(mainPath).ToList();
            List<string> failFiles = new List<string>();
            List<string> files = fileList.Where(f => f.EndsWith(".png", StringComparison.OrdinalIgnoreCase)).ToList();
            if (files.Count == 0)
            {
                files = fileList.Where(f => f.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase)).ToList();
            }
            // No images leaves loadCases empty, and Window_Loaded then closes the window.
            if (files.Count == 0) return;

            foreach (var path in files)
            {
                //wczytanie pliku do zmiennej
                BitmapImage bmpImg = ReadImageWpf(path);
                if (bmpImg == null)
                {
                    failFiles.Add(Path.GetFileName(path));
                    continue;
                }

                //Uzyskanie numeru obciążenia na podstawie nazwy pliku
                int idLC = GetLoadCaseId(path);
                if (idLC == -1) continue;

                //Uzyskanie nazwy rezultatu na podstawie nazwy pliku
                string resName = GetResultName(path);

                //Wyszukanie obciążenia na podstawie numeru otrzymanego z nazwy pliku
                LoadCase loadCase = loadCases.ToList().Find(a => a.id == idLC);

                //Nadanie wartości id dla danego wyniku. Potrzebne do posortowania wyników
                int myResId = setID(resName);

                //Jeżeli nie znaleziono obciążenia tworzone jest nowe
                if (loadCase != null)
                    //Przypisanie odczytanego wyniku do danego obciążenia
                    loadCase.AddNewImageData(myResId, resName, bmpImg);
                else
                {
                    //Utworzenie nowego obciążenia
                    loadCase = new LoadCase(idLC, "Przypadek " + Convert.ToString(idLC + 1));

                    //Dodanie nowego obciążenia do listy obciążeń.
                    loadCases.Add(loadCase);

                    //Przypisanie odczytanego wyniku do danego obciążenia
                    loadCase.AddNewImageData(myResId, resName, bmpImg);
                }
            }

            //Ustawienie kolejności obciążeń na rosnąco (numerycznie)
            loadCases.SortObsCol(a => a.id);

            // Results are sorted by their setID value, so within a case "R" comes after every
            // other name and "U" comes last.
            foreach (LoadCase lc in loadCases)
            {
                //Ustawienie kolejności wyników na rosnąco (numerycznie)
                lc.results.SortObsCol(a => a.id);
            }

            //Jeżeli wystąpiły wyjątki przy wczytywaniu plików
            if (failFiles.Count > 0)
                MessageBox.Show("Nie udało się wczytać następujących plików obrazów:\n\n"
                    + string.Join("\n", failFiles), "Błąd wczytywania obrazów", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Konwerter obrazu na BitmapImage. 
        /// </summary>
        private static BitmapImage ReadImageWpf(string fileNamePath)
        {
            try
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole file during EndInit, so the file is not kept locked.
                // Freeze makes the image read-only and usable from other threads.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(fileNamePath, UriKind.Absolute);
                image.EndInit();
                image.Freeze();
                return image;
            }
            catch (Exception)
            {
                // Any failure to load returns null, and the caller records the file name.
                return null;
            }
        }

        /// <summary>
        /// Metoda wyciągająca nr. obciążenia z pliku graficznego
        /// </summary>
        private int GetLoadCaseId(string filePath)
        {
            // The first two characters of the file name are the load case number, e.g. "03_R.png"
            // gives 3 and is shown as "Przypadek 4". A name shorter than two characters throws; a
            // name whose first two characters are no number, e.g. "1_R.png", gives -1, and its
            // file is skipped.
            string idText = Path.GetFileName(filePath).Substring(0, 2);
            if (idText.Substring(0, 1) == "0") idText = idText.Substring(1, 1);
            int idLC;
            return int.TryParse(idText, out idLC) ? idLC : -1;
        }

        /// <summary>
        /// Metoda wyciągająca nazwę rezultatu z pliku graficznego
        /// </summary>
        private string GetResultName(string filePath)
        {
            string name = Path.GetFileName(filePath);
            // Drops a three-character prefix and a four-character extension: "03_R.png" has length
            // 8, so 8-3-4 = 1 character, giving "R".
            int length = name.Length - 3 - 4;
            if (length <= 0) return "";
            else return name.Substring(3, length);
        }

        /// <summary>
        /// Pomocnicza metoda ustawiające ID rezultatu potrzebne do sortowania rezultatów danego przypadku obc.
        /// </summary>
        private int setID(string name)
        {
            // Name comparison is exact and case-sensitive; any other name gets 0.
            if (name == "R") return 1;
            if (name == "U") return 2;
            return 0; //domyślnie
        }
        #endregion
    }
}
