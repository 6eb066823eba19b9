/*
 * Tests that setting filter text on the shared GridFilterValue keeps the column's strings
 * containing it, ignoring case and in column order; that repeating the text notifies nothing and
 * keeps the result object; and that results track the live column list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FenleRo.Controllers;
using Xunit;

namespace FenleRo.Tests
{
    /// <summary>
    /// GridFilterValue is a singleton, so every test sets the column and filter it reads.
    /// </summary>
    public class GridFilterValueTests
    {
        private static GridFilterValue Filter(List<object> column)
        {
            var filter = GridFilterValue.Instance;
            filter.ColumnData = new GridColumnData { ColumnName = "Name", ColumnData = column };
            // Clearing first makes "ab" a real change even if an earlier test left it set.
            filter.FilterValue = string.Empty;
            filter.FilterValue = "ab";
            return filter;
        }

        [Fact]
        public void FilterValue_KeepsCaseInsensitiveStringMatchesInColumnOrder()
        {
            var filter = Filter(new List<object> { "Cab", "xyz", 42, "ABC" });

            // 42 is not a string and "xyz" lacks "ab", so two values remain.
            Assert.Equal(new[] { "Cab", "ABC" }, filter.FiltredData.ToArray());
        }

        [Fact]
        public void FilterValue_SameTextAgain_NeitherNotifiesNorRebuilds()
        {
            var filter = Filter(new List<object> { "Cab" });
            var before = filter.FiltredData;
            var changed = new List<string>();
            PropertyChangedEventHandler handler = (s, e) => changed.Add(e.PropertyName);
            filter.PropertyChanged += handler;

            filter.FilterValue = "ab";
            filter.PropertyChanged -= handler;

            Assert.Empty(changed);
            Assert.Same(before, filter.FiltredData);
        }

        [Fact]
        public void FiltredData_IsLazy_MatchesValuesAddedAfterFiltering()
        {
            var column = new List<object> { "Cab" };
            var filter = Filter(column);

            // Added after filtering yet still matched, since FiltredData reads the column when
            // enumerated.
            column.Add("Slab");

            Assert.Equal(new[] { "Cab", "Slab" }, filter.FiltredData.ToArray());
        }
    }
}
