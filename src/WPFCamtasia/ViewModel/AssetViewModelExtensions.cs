/*
 * Sorts an asset collection in place, with folders before other items and then by item name,
 * ignoring case. A sorted copy is built first and each slot that differs is overwritten, so
 * unchanged positions raise no change notifications.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WPFCamtasia.ViewModel
{
    public static class AssetViewModelExtensions
    {
        
        /// <summary>
        /// Sorts items in the collection alphabetically by item name
        /// </summary>
        /// <param name="observable">ObservableCollection to sort</param>
        public static void Sort<T>(this ObservableCollection<T> observable) where T: AssetViewModel
        {
            if (!observable.Any())
                return;
            
            var listToSort = observable.OrderBy(x => x as AssetViewModel, new ItemComparer()).ToList();
            for (int i = 0; i < listToSort.Count; i++)
            {
                if (!observable[i].Equals(listToSort[i]))
                {
                    observable[i] = listToSort[i];
                }
            }
        }

        public class ItemComparer : IComparer<AssetViewModel>
        {
            public int Compare(AssetViewModel x, AssetViewModel y)
            {
                if (x.IsFolder && !y.IsFolder) return -1;
                if (y.IsFolder && !x.IsFolder) return 1;
                // Names differing only in case, such as "clip" and "Clip", compare equal, and the
                // stable OrderBy keeps their current order.
                return string.Compare(x.ItemName, y.ItemName, System.StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
