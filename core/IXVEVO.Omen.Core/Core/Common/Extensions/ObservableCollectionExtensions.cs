/*
 * Adds AddRange to ObservableCollection, appending items one at a time.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IXVEVO.Omen.Core.Common.Extensions
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>Adds the items in order; a null list adds nothing.</summary>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                // Each Add raises its own CollectionChanged, so n items raise n notifications.
                collection.Add(item);
            }
        }
    }
}
