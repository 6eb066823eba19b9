/*
 * Code-behind for a find dialog over a DataGrid: it takes the searched column from the
 * GridFilterValue singleton, pushes each text change into that singleton's filter, and runs a find
 * command that selects grid rows matching the filtered strings in the direction chosen by a radio
 * button. Caption, ColumnData and Grid raise PropertyChanged for bindings against the window,
 * which is its own DataContext. Grid must be assigned before the command runs, since the command
 * reads it and the setter hands it to the controller.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FenleRo.Controllers;

namespace FenleRo
{
    /// <summary>
    /// Interaction logic for FindDialogWindow.xaml
    /// </summary>
    public partial class FindDialogWindow : INotifyPropertyChanged
    {
        #region [INotifyPropertyChanged]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged !=null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region [Properties]

        private GridColumnData _columndata;

        private string _caption ;
        public string Caption
        {
            get { return _caption;}
            set
            {
                if (value == _caption) return;
                _caption = value;
                NotifyPropertyChanged("Caption");
            }
        }

        public GridColumnData ColumnData
        {
            get { return _columndata;}
            set
            {
                _columndata = value;
                NotifyPropertyChanged("ColumnData");
                // The column name is appended to the current caption on each set, and value must
                // not be null because ColumnName is read.
                Caption = string.Format("{0} по колонке {1}", Caption, value.ColumnName);
            }
        }
        
        private DataGrid _grid;

        public DataGrid Grid
        {
            get { return _grid;}
            set
            {
                // An equal grid returns early, so the controller is not reassigned.
                if (Equals(value, _grid)) return;
                _grid = value;
                NotifyPropertyChanged("Grid");
                _findcontroller.DataGrid = value;
            }
        }

        #endregion

        #region [Auto Proterties]
        public static RoutedCommand  FindNextCmd = new RoutedCommand("FindNext", typeof(UIElement));
        #endregion

        #region [GridController]

        private readonly DataGridFindDialogController   _findcontroller = new DataGridFindDialogController();

        #endregion

        #region [Contructor]

        public FindDialogWindow()
        {
            InitializeComponent();
            DataContext = this;
            tbFinde.TextChanged+=tbFinde_TextChanged;
            // The singleton's ColumnData must already be set when the window is built, or the
            // caption step above reads a null value.
            ColumnData = GridFilterValue.Instance.ColumnData;
        }
        #endregion

        #region [Filter Event]

        private void tbFinde_TextChanged(object sender, TextChangedEventArgs e)
        {
            // FilterValue goes first: an empty text would rebuild FiltredData with every string in
            // the column, so the null set after it keeps the command disabled.
            GridFilterValue.Instance.FilterValue = tbFinde.Text.ToLower();
            if (string.IsNullOrEmpty(tbFinde.Text)) GridFilterValue.Instance.FiltredData = null;
        }
        #endregion

        #region [LogicCommand]
       
        private void CanExecuteFindNext(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command stays enabled only while FiltredData is non-null, which the text handler
            // ensures is false for empty text.
            e.CanExecute = GridFilterValue.Instance.FiltredData != null;
        }

        private void ExecuteFindNext(object sender, ExecutedRoutedEventArgs e)
        {
            var up = rbUp.IsChecked == true;
            // With no selection, searching up starts at Items.Count so every row counts as above
            // it, and searching down starts at -1 so every row counts as below it; for 10 rows and
            // no selection going up, start is 10.
            var start = Grid.SelectedIndex < 0 && up ? Grid.Items.Count : Grid.SelectedIndex;
            var found = -1;

            foreach (var v in GridFilterValue.Instance.FiltredData)
            {
                var gr = GridFilterValue.Instance.ColumnData.DelegateFind(v);
                if (gr == null) continue;

                // Only a match past the selection in the chosen direction, nearer than any taken
                // before, is selected, scrolled to and focused, so the nearest one stays selected.
                foreach (var r in gr)
                {
                   var i = Grid.Items.IndexOf(r);
                   // An item not in the grid gives -1 and is always skipped; going down from
                   // selection 4, matches at 7 then 5 are both taken while a later 9 is skipped,
                   // leaving 5 selected.
                   if (up ? i >= start || i <= found : i <= start || (found >= 0 && i >= found)) continue;
                   found = i;
                   Grid.SelectedItem = r;
                   if (up) _findcontroller.FindPrevious(r); else _findcontroller.FindNext(r);
                   Grid.ScrollIntoView(r);
                   // ContainerFromItem returns null for a row with no generated container, so
                   // focus is moved only when the row exists.
                   var dgrow =Grid.ItemContainerGenerator.ContainerFromItem(r) as DataGridRow;
                    if (dgrow != null) dgrow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }


        #endregion

    }
}
