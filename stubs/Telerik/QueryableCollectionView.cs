// Stand-in for Telerik's QueryableCollectionView, written from this project's callers: a collection
// view over an IQueryable that pages through the query's own provider. No sorting, grouping or filtering.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace Telerik.Windows.Data {
    public class QueryableCollectionView : ICollectionView, INotifyCollectionChanged {
        IQueryable query;
        IList items;
        int pageSize;
        object currentItem;
        int currentPosition = -1;

        public QueryableCollectionView(IQueryable query) {
            this.query = query;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event CurrentChangingEventHandler CurrentChanging;
        public event EventHandler CurrentChanged;

        /// <summary>
        /// The number of items taken from the query; 0 takes them all.
        /// </summary>
        public int PageSize {
            get { return pageSize; }
            // Setting the size here only limits the view to the first pageSize items of the query,
            // whereas Telerik's view pages through the whole query with a page index.
            set {
                pageSize = value;
                Refresh();
            }
        }

        IList Items {
            get {
                if (items == null) {
                    IQueryable page = pageSize == 0 ? query : query.Provider.CreateQuery(
                        Expression.Call(typeof(Queryable), "Take", new[] { query.ElementType }, query.Expression, Expression.Constant(pageSize)));
                    items = Enumerable.Cast<object>(page).ToList();
                    currentPosition = items.IndexOf(currentItem);
                    if (currentPosition < 0) {
                        currentItem = null;
                    }
                }
                return items;
            }
        }

        public int Count {
            get { return Items.Count; }
        }

        public IEnumerable SourceCollection {
            get { return query; }
        }

        public bool IsEmpty {
            get { return Count == 0; }
        }

        public void Refresh() {
            items = null;
            if (CollectionChanged != null) {
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Refreshes requested before disposal still run at once in this stub and disposal adds one
        /// more, whereas Telerik's deferred refresh holds them back until disposal.
        /// </summary>
        public IDisposable DeferRefresh() {
            return new RefreshOnDispose(this);
        }

        public bool Contains(object item) {
            return Items.Contains(item);
        }

        public IEnumerator GetEnumerator() {
            return Items.GetEnumerator();
        }

        public CultureInfo Culture { get; set; }

        /// <summary>
        /// Filtering, sorting and grouping are all reported as unsupported in this stub, while
        /// Telerik's view supports all three.
        /// </summary>
        public bool CanFilter {
            get { return false; }
        }

        public Predicate<object> Filter {
            get { return null; }
            set { throw new NotSupportedException(); }
        }

        public bool CanSort {
            get { return false; }
        }

        public SortDescriptionCollection SortDescriptions {
            get { return SortDescriptionCollection.Empty; }
        }

        public bool CanGroup {
            get { return false; }
        }

        public System.Collections.ObjectModel.ObservableCollection<GroupDescription> GroupDescriptions {
            get { return null; }
        }

        public System.Collections.ObjectModel.ReadOnlyObservableCollection<object> Groups {
            get { return null; }
        }

        public object CurrentItem {
            get { return currentItem; }
        }

        public int CurrentPosition {
            get { return currentPosition; }
        }

        public bool IsCurrentBeforeFirst {
            get { return currentPosition < 0; }
        }

        public bool IsCurrentAfterLast {
            get { return currentPosition >= Count; }
        }

        public bool MoveCurrentTo(object item) {
            return MoveCurrentToPosition(Items.IndexOf(item));
        }

        public bool MoveCurrentToFirst() {
            return MoveCurrentToPosition(0);
        }

        public bool MoveCurrentToLast() {
            return MoveCurrentToPosition(Count - 1);
        }

        public bool MoveCurrentToNext() {
            return currentPosition < Count && MoveCurrentToPosition(currentPosition + 1);
        }

        public bool MoveCurrentToPrevious() {
            return currentPosition >= 0 && MoveCurrentToPosition(currentPosition - 1);
        }

        public bool MoveCurrentToPosition(int position) {
            if (position < -1 || position > Count) {
                throw new ArgumentOutOfRangeException("position");
            }
            if (position != currentPosition) {
                CurrentChangingEventArgs args = new CurrentChangingEventArgs();
                if (CurrentChanging != null) {
                    CurrentChanging(this, args);
                }
                if (args.Cancel) {
                    return false;
                }
                currentPosition = position;
                currentItem = position >= 0 && position < Count ? Items[position] : null;
                if (CurrentChanged != null) {
                    CurrentChanged(this, EventArgs.Empty);
                }
            }
            return currentItem != null;
        }

        class RefreshOnDispose : IDisposable {
            QueryableCollectionView view;

            public RefreshOnDispose(QueryableCollectionView view) {
                this.view = view;
            }

            public void Dispose() {
                view.Refresh();
            }
        }
    }
}
