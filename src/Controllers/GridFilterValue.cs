/*
 * Holds one shared filter state for a data grid search: the column being searched, the current
 * filter text, and the strings of that column containing that text. Setting FilterValue rebuilds
 * FiltredData from ColumnData.ColumnData, and every property setter raises PropertyChanged so
 * bound views refresh. ColumnData must be assigned before FilterValue changes, because the rebuild
 * reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace FenleRo.Controllers
{
    public  enum FindDirection
    {
        FdUp,
        FdDown
    };

    public sealed    class GridColumnData
    {
      public string ColumnName { get; set;}
      public IEnumerable ColumnData { get; set;}
      /// <summary>
      /// Maps one filtered string to the grid items that match it; the find dialog calls it for
      /// each entry of FiltredData and skips a null result.
      /// </summary>
      public GetGridItem DelegateFind { get; set;}
    };

    public delegate IEnumerable GetGridItem(string value);

    public sealed class GridFilterValue:INotifyPropertyChanged
    {


        #region [Singleton]

        


        /// <summary>
        /// The second null check inside the lock stops two threads that both passed the first check
        /// from each creating an instance.
        /// </summary>
        private static volatile GridFilterValue _instance;
        private static readonly object SyncRoot = new object();

        public static GridFilterValue Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (_instance == null)
                            _instance = new GridFilterValue();
                    }
                }

                return _instance;
            }
        }

        #endregion

        #region [Constructor]
        
        private GridFilterValue(){}
        #endregion

        #region [INotifyProperyChanged]
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region [Properties]

        private GridColumnData  _columnData;

        public GridColumnData ColumnData
        {
            get { return _columnData;} 
            set 
            { 
                _columnData = value;
                NotifyPropertyChanged("ColumnData");

            }
        }

        private IEnumerable<string>  _filtreddata;
        public IEnumerable<string> FiltredData
        {
            get { return _filtreddata;}
            set
            {
                _filtreddata = value;
                NotifyPropertyChanged("FiltredData");
            }
        }

        private string _filtervalue = string.Empty;
        public string  FilterValue
        {
            get { return _filtervalue;}
            set
            {
                // An unchanged value returns early, so no notification is raised and FiltredData
                // is not rebuilt.
                if (value == _filtervalue) return;
                _filtervalue = value;
                NotifyPropertyChanged("FilterValue");

                 // OfType drops null and non-string entries, and Where is deferred, so the match
                 // runs on each enumeration against the column's current contents; "Ab" matches
                 // "xaby" because both sides are lowered.
                 FiltredData = ColumnData.ColumnData.OfType<string>().Where(x => x.ToLower().Contains(value.ToLower()));
            }
        }
        #endregion





    }
}
