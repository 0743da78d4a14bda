/*
 * An observable collection tagged with a key for grouped lists. Items are added to the inner Items
 * list, which bypasses the collection's change notifications during construction.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IxlaNix
{
    // loosely based on https://forums.xamarin.com/discussion/18884/listview-grouping-sample-for-full-cross-platform
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
                this.Items.Add(item);
        }
    }
}
