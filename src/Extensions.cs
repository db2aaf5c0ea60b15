using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WindowResView
{
    /// <summary>
    /// ObservableCollection dosnt have sorting functionality by default.
    /// Implemented custom extension method to sort ObservableCollection
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Sorts in place so bound views keep the same collection instance; each item is removed
        /// and re-added, raising one change notification per step.
        /// </summary>
        public static void SortObsCol<TSource, TKey>(this Collection<TSource> source,
            System.Func<TSource, TKey> keySelector)
        {
            // The sorted copy must be taken before Clear, because OrderBy is lazy and would
            // otherwise read the emptied source.
            List<TSource> sortedList = source.OrderBy(keySelector).ToList();

            source.Clear();

            foreach (TSource sortedItem in sortedList)
            {
                source.Add(sortedItem);
            }
        }
    }
}
