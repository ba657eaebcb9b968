/*
 * Extends BindingList with sorting by a named property. ApplySortCore is called by the binding
 * framework or by the public Sort overloads. It picks a comparer, sorts the wrapped List<T> in
 * place, records the property and direction, and raises a Reset event. PropertyComparer reads each
 * item's property value by reflection and compares the values. NaturalStringPropertyComparer
 * replaces it for string properties when natural sorting is on, so numbers inside text compare by
 * value. The sort state lives in non-serialized fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace StreamingServerServiceConfigurationToolWCF
{
    [Serializable]
    public class SortableBindingList<T> : BindingList<T>
    {
        private class PropertyComparer<TKey> : IComparer<TKey>
        {
            private PropertyDescriptor _property;
            private ListSortDirection _direction;

            public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
            {
                _property = property;
                _direction = direction;
            }

            public int Compare(TKey xVal, TKey yVal)
            {
                // On every comparison, the property is looked up by name on each item's runtime
                // type, once for each of the two values.
                return _direction == ListSortDirection.Ascending
                    ? CompareAscending(GetPropertyValue(xVal, _property.Name), GetPropertyValue(yVal, _property.Name))
                    : CompareDescending(GetPropertyValue(xVal, _property.Name), GetPropertyValue(yVal, _property.Name));
            }

            public bool Equals(TKey xVal, TKey yVal)
            {
                return xVal.Equals(yVal);
            }

            public int GetHashCode(TKey obj)
            {
                return obj.GetHashCode();
            }

            /// <summary>
            /// For example, null against 5 gives -1, while 3 against 7 uses Int32.CompareTo and
            /// gives a negative value.
            /// </summary>
            protected virtual int CompareAscending(object xValue, object yValue)
            {
                // Empty values come first; values that are not comparable but differ are ordered
                // by their ToString text.
                return xValue == null || yValue == null
                    ? (xValue == null ? (yValue == null ? 0 : -1) : 1)
                    : xValue is IComparable
                    ? ((IComparable)xValue).CompareTo(yValue)
                    : !xValue.Equals(yValue)
                    ? xValue.ToString().CompareTo(yValue.ToString())
                    : 0;
            }

            protected virtual int CompareDescending(object xValue, object yValue)
            {
                // Negating the ascending result puts nulls last when sorting in descending order.
                return CompareAscending(xValue, yValue) * -1;
            }

            private object GetPropertyValue(TKey value, string property)
            {
                // This returns null when the item is null or its type has no public property with
                // that name. Such a value then sorts as an empty value.
                return value?.GetType().GetProperty(property)?.GetValue(value, null);
            }
        }

        private class NaturalStringPropertyComparer<TKey> : PropertyComparer<TKey>
        {
            public NaturalStringPropertyComparer(PropertyDescriptor property, ListSortDirection direction) : base(property, direction) { }

            protected override int CompareAscending(object xValue, object yValue)
            {
                return Compare(xValue?.ToString(), yValue?.ToString());
            }

            protected override int CompareDescending(object xValue, object yValue)
            {
                return Compare(xValue?.ToString(), yValue?.ToString()) * -1;
            }

            /// <summary>
            /// For example, compare "item2" with "Item10". The letters match when case is ignored,
            /// then the digit runs 2 and 10 compare as numbers, giving -1. A plain string
            /// comparison would put "Item10" first.
            /// </summary>
            public int Compare(string x, string y)
            {
                int xLength;
                int yLength;

                // A null string, or one that is empty after spaces are removed, compares equal to
                // any other value.
                if (x == null || y == null) return 0;
                // All spaces are removed first, so "a 1" and "a1" compare equal.
                if ((xLength = (x = x.Replace(" ", String.Empty)).Length) == 0) return 0;
                if ((yLength = (y = y.Replace(" ", String.Empty)).Length) == 0) return 0;

                Int32 xIndex = 0, yIndex = 0;

                while (xIndex < xLength)
                {
                    // If y is exhausted before x, x > y.
                    if (yIndex >= yLength)
                        return 1;

                    // If xA is a digit, compare it as a number.
                    if (Char.IsDigit(x[xIndex]))
                    {
                        // If yA is not a number, xA < yA. Otherwise get xA and yA and compare as numbers.
                        if (!Char.IsDigit(y[yIndex]))
                            return -1;

                        StringBuilder xSb = new StringBuilder();
                        StringBuilder ySb = new StringBuilder();

                        while (xIndex < xLength && Char.IsDigit(x[xIndex]))
                            xSb.Append(x[xIndex++]);

                        while (yIndex < yLength && Char.IsDigit(y[yIndex]))
                            ySb.Append(y[yIndex++]);

                        // A digit run too long for Int64 is treated as Int64.MaxValue. When the
                        // numbers are equal, such as "007" and "7", scanning continues after both
                        // runs.
                        Int64 xNumber = 0, yNumber = 0;

                        try { xNumber = Convert.ToInt64(xSb.ToString()); }
                        catch (OverflowException) { xNumber = Int64.MaxValue; }

                        try { yNumber = Convert.ToInt64(ySb.ToString()); }
                        catch (OverflowException) { yNumber = Int64.MaxValue; }

                        if (xNumber < yNumber)
                            return -1;

                        if (xNumber > yNumber)
                            return 1;
                    }
                    else
                    {
                        // If yA is a number, xA > yA.
                        if (Char.IsDigit(y[yIndex]))
                            return 1;

                        // Non-digit characters are compared one at a time, ignoring case under
                        // invariant culture rules.
                        Int32 result = String.Compare(x[xIndex].ToString(), y[yIndex].ToString(), StringComparison.InvariantCultureIgnoreCase);

                        if (result > 0)
                            return 1;

                        if (result < 0)
                            return -1;

                        xIndex++;
                        yIndex++;
                    }
                }

                // x ran out while y still has characters left, so x is shorter and sorts first.
                if (yIndex < yLength)
                    return -1;

                return 0;
            }
        }

        /// <summary>
        /// These fields are NonSerialized, so after binary deserialization the list is unsorted and
        /// has no remembered property or direction.
        /// </summary>
        [NonSerialized]
        private bool _isSorted;

        [NonSerialized]
        private bool _naturalStringSort;

        [NonSerialized]
        private PropertyDescriptor _sortProperty;

        [NonSerialized]
        private ListSortDirection _sortDirection;

        public SortableBindingList()
            : this(false)
        {
        }

        public SortableBindingList(bool naturalStringSort)
        {
            _naturalStringSort = naturalStringSort;
        }

        public SortableBindingList(IList<T> list)
            : this(false, list) { }

        public SortableBindingList(bool naturalStringSort, IList<T> list)
            : base(list)
        {
            _naturalStringSort = naturalStringSort;
        }

        /// <summary>
        /// Changing the flag re-sorts by the last property and direction. If no property has been
        /// set yet, the re-sort does nothing.
        /// </summary>
        public bool UseNaturalStringSort
        {
            get { return _naturalStringSort; }

            set
            {
                if (_naturalStringSort != value)
                {
                    _naturalStringSort = value;
                    Sort();
                }
            }
        }

        /// <summary>
        /// This reuses the last sort property. Before any successful sort that property is null, so
        /// the call only clears the sorted flag.
        /// </summary>
        public void Sort()
        {
            ApplySortCore(_sortProperty, _sortDirection);
        }

        /// <summary>
        /// Property names are matched ignoring case. An unknown name yields null, and the list is
        /// marked unsorted without being reordered.
        /// </summary>
        public void Sort(string property)
        {
            ApplySortCore(FindPropertyDescriptor(property), _sortDirection);
        }

        public void Sort(ListSortDirection direction)
        {
            ApplySortCore(_sortProperty, direction);
        }

        public void Sort(string property, ListSortDirection direction)
        {
            ApplySortCore(FindPropertyDescriptor(property), direction);
        }

        protected override bool SupportsSortingCore => true;

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // With no property there is no sort: the order stays as it is and no change event is
            // raised.
            if (property == null)
            {
                _isSorted = false;
                return;
            }

            // Items is the list given to the constructor, or a new List<T> otherwise. Sorting
            // happens only when Items is a List<T>, and in that case it also reorders the caller's
            // list.
            if ((Items as List<T>) == null)
            {
                _isSorted = false;
                return;
            }

            (Items as List<T>).Sort(
                _naturalStringSort && property.PropertyType == typeof(string)
                ? new NaturalStringPropertyComparer<T>(property, direction)
                : new PropertyComparer<T>(property, direction));

            _sortProperty = property;
            _sortDirection = direction;
            _isSorted = true;
            // Reset tells bound controls that the whole list changed, since any item may have
            // moved.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override bool IsSortedCore => _isSorted;

        /// <summary>
        /// This only clears the flag; the current order stays as it is.
        /// </summary>
        protected override void RemoveSortCore()
        {
            _isSorted = false;
        }

        private PropertyDescriptor FindPropertyDescriptor(string property)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            return properties?.Find(property, true);
        }
    }
}
