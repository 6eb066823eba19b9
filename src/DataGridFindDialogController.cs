/*
 * Defines a grid-controller contract and an implementation that moves the current item of the
 * grid's default collection view onto a given item, showing a message box when the view then
 * reports its position is past the end or before the start.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FenleRo
{
    public  abstract  class CustomDataGridController
    {
        public abstract Controllers.GridColumnData ColumnData { get; set; }
        public abstract DataGrid DataGrid { get; set; }
        public abstract  void FindNext(object value);
        public abstract  void FindPrevious(object value);
    }

    public class DataGridFindDialogController: CustomDataGridController
    {
        #region [Override Properties]
        public override Controllers.GridColumnData ColumnData { get; set;}
        public override DataGrid DataGrid { get; set;}

        #endregion [Override Properties]


        private ICollectionView  GetViewCollection()
        {
            // Reads the default view of DataGrid.ItemsSource, so DataGrid must be set before
            // either find method is called.
            return  CollectionViewSource.GetDefaultView(DataGrid.ItemsSource);
        }

        public override   void  FindNext(object value )
        {
            var colview = GetViewCollection();
            colview.MoveCurrentTo(value);
            if (colview.IsCurrentAfterLast) MessageBox.Show("Достигнут конец списка");
        }

        public override  void FindPrevious(object value)
        {
            var colview = GetViewCollection();
            colview.MoveCurrentTo(value);
            // FindPrevious differs from FindNext only in checking the before-first position and
            // its message.
            if (colview.IsCurrentBeforeFirst) MessageBox.Show("Достигнуто начало списка");
        }
    }
}
