/*
 * Wraps an IQueryable so a grid can bind to it while it also offers IReorderable. Every query
 * member passes straight to the wrapped query. Reorder hands its two objects to the callback
 * supplied at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace WpfApplication1
{
    public interface IReorderable {
        /// <summary>
        /// RowReorderBehavior calls this with the dragged item first and the drop-target item
        /// second.
        /// </summary>
        void Reorder(object x, object y);
    }
    public class ReorderableCollectionView : IQueryable, IReorderable {
        IQueryable query;
        Action<object, object> reorderCallBack;
        public ReorderableCollectionView(IQueryable query,Action<object,object> reorderCallBack ) {
            this.query = query;
            this.reorderCallBack = reorderCallBack;
        }
        public Type ElementType {
            get { return query.ElementType; }
        }

        public Expression Expression {
            get { return query.Expression; }
        }

        public IQueryProvider Provider {
            get { return query.Provider; }
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator() {
            return query.GetEnumerator();
        }

        #endregion

        #region IReorderable Members

        public void Reorder(object x, object y) {
            // The arguments are not checked; a null callback fails here.
            reorderCallBack.Invoke(x, y);
        }

        #endregion
    }
}
