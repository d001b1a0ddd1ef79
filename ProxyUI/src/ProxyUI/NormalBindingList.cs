using System;

using System.Collections.Generic;


using System.Runtime.CompilerServices;

using System.ComponentModel;

using System.Windows.Forms;

using System.Reflection;




namespace ProxyUI {
   /// <summary>
   /// This class overrides the BindingList and provides sortability.
   /// The normal BindingList class cannot be sorted.
   /// </summary>
   /// <typeparam name="T">Type of objectcollection to create.</typeparam>
   public class NormalBindingList<T> : System.ComponentModel.BindingList<T> {
      private bool isSorted;
      private ListSortDirection sortDirectionValue;
      private PropertyDescriptor sortPropertyValue;

      /// <summary>
      /// Constructor, calls the constructor of the base class.
      /// </summary>
      public NormalBindingList() : base() { }

      /// <summary>
      /// Constructor, calls the constructor of the base class.
      /// </summary>
      /// <param name="list">Collection to create the binding list from.</param>
      public NormalBindingList(IList<T> list) : base(list) { }

      /// <summary>
      /// Override the Add method, when the item is added and there is a sort active, it will be automatically sorted.
      /// </summary>
      /// <param name="item">New item to add.</param>
      public void Add(T item) {
         base.Add(item);
         if (isSorted)
            ApplySortCore(sortPropertyValue, sortDirectionValue);
      }

      /// <summary>
      /// Writes straight to Items, so no ListChanged event fires and the sort is not applied; call
      /// Refresh afterwards.
      /// </summary>
      public void AddWithoutUpdate(T item) {
         this.Items.Add(item);
      }

      public void RemoveWithoutUpdate(T item) {
         this.Items.Remove(item);
      }

      /// <summary>
      /// Refresh the list, resorted if nessecary.
      /// </summary>
      public void Refresh() {
         if (isSorted)
            ApplySortCore(sortPropertyValue, sortDirectionValue);
         else OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
      }

      protected override PropertyDescriptor SortPropertyCore {
         get {
            return sortPropertyValue;
         }
      }

      protected override ListSortDirection SortDirectionCore {
         get {
            return sortDirectionValue;
         }
      }

      protected override bool SupportsSortingCore {
         get {
            return true;
         }
      }

      protected override bool IsSortedCore {
         get {
            return isSorted;
         }
      }

      public void RemoveSort() {
         RemoveSortCore();
      }

      /// <summary>
      /// This method apply the sort.
      /// It sorts all items on the selected property.
      /// </summary>
      /// <param name="property">The property to sort on.</param>
      /// <param name="direction">How to sort it (ascending or descending).</param>
      protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction) {
         sortPropertyValue = property;
         sortDirectionValue = direction;
         // Sorting works only when the wrapped list is a List<T>; any other backing list leaves
         // the list unsorted but still raises Reset.
         List<T> itemsList = this.Items as List<T>;
         if (itemsList != null) {
            PropertyComparer<T> pc = new PropertyComparer<T>(property.Name, direction);
            itemsList.Sort(pc);
            // The comparer ignores its own direction, so descending order is an ascending sort
            // followed by a reversal.
            if (direction == ListSortDirection.Descending)
               itemsList.Reverse();
            isSorted = true;
         } else isSorted = false;
         //fire an event that the list has been changed.
         OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
      }

      protected override void RemoveSortCore() {
         isSorted = false;
         // The direction is kept; only the property and the sorted flag are cleared.
         sortPropertyValue = null;
      }

      protected override bool SupportsSearchingCore {
         get {
            return true;
         }
      }

      /// <summary>
      /// Find item given a property to search in.
      /// </summary>
      /// <param name="prop">Property where the key must be searched in.</param>
      /// <param name="key">Value to look for.</param>
      /// <returns>Position where the value is found (or -1 if not found).</returns>
      protected override int FindCore(PropertyDescriptor prop, object key) {
         PropertyInfo propInfo = typeof(T).GetProperty(prop.Name);
         if (key != null) {
            for (int i = 0; i < Count; i++) {
               T item = Items[i];
               // Items whose property value is null are skipped.
               object value = propInfo.GetValue(item, null);
               if (value != null && value.Equals(key))
                  return i;
            }
         }
         return -1;
      }

      /// <summary>
      /// Find item given it's propertyname to search in.
      /// </summary>
      /// <param name="property">Name of the property where the serach must be performed.</param>
      /// <param name="key">Value to look for.</param>
      /// <returns>Position where the value is found (or -1 if not found).</returns>
      public int Find(string property, object key) {
         // Get the property info for the specified property.
         PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
         // The lookup ignores case, so "name" finds the Name property.
         PropertyDescriptor prop = props.Find(property, true);

         if (prop == null)
            return -1;
         return FindCore(prop, key);
      }

   }

   /// <summary>
   /// Normal implementation of IComparer, it can compare any two values.
   /// </summary>
   /// <typeparam name="T">Type of the object which we must use to compare with.</typeparam>
   public class PropertyComparer<T> : IComparer<T> {
      private string PropertyName;
      private ListSortDirection direction;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="propertyName">Property to compare.</param>
      /// <param name="direction">Direction of compare.</param>
      public PropertyComparer(string propertyName, ListSortDirection direction) {
         this.PropertyName = propertyName;
         this.direction = direction;
      }

      public int Compare(T x, T y) {
         object xValue = x.GetType().GetProperty(PropertyName).GetValue(x, null);
         object yValue = y.GetType().GetProperty(PropertyName).GetValue(y, null);
         // Null values sort before any non-null value.
         if (xValue != null && yValue == null) {
            return 1;
         }
         if (xValue == null && yValue != null) {
            return -1;
         }
         if (xValue == null && yValue == null) {
            return 0;
         }
         // Values must implement IComparable and be comparable to each other, or this cast throws.
         int result = ((IComparable)xValue).CompareTo(yValue);
         // Equal values are ordered by hash code so that distinct items rarely compare as equal;
         // items with the same hash code compare as equal.
         if (result == 0) {
            if (object.ReferenceEquals(x, y))
               return 0;
            else if (x.GetHashCode() > y.GetHashCode())
               return 1;
            else if (x.GetHashCode() < y.GetHashCode())
               return -1;
            else
               return 0;

         }
         return ((IComparable)xValue).CompareTo(yValue);
      }
   }
}
