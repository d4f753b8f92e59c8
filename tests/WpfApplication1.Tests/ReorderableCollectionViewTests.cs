/*
 * Checks that queries built from ReorderableCollectionView's Provider, Expression and ElementType
 * run on the wrapped query's own provider type and keep its ordering. It also checks that Reorder
 * hands the dragged item and then the target to the callback given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Xunit;

namespace WpfApplication1.Tests {
    public class ReorderableCollectionViewTests {
        [Fact]
        public void QueryRunsOnWrappedProviderAndReorderHandsOnBothItems() {
            IQueryable<int> wrapped = new[] { 5, 3, 9, 1 }.AsQueryable().OrderBy(n => n);
            List<object> handed = new List<object>();
            ReorderableCollectionView view = new ReorderableCollectionView(wrapped, (x, y) => { handed.Add(x); handed.Add(y); });

            IQueryable page = view.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Take", new[] { view.ElementType }, view.Expression, Expression.Constant(2)));
            Assert.Equal(wrapped.Provider.GetType(), page.Provider.GetType());
            // The sorted input is 1, 3, 5, 9, so Take(2) must yield 1 and 3.
            Assert.Equal(new object[] { 1, 3 }, page.Cast<object>().ToArray());

            view.Reorder("dragged", "target");
            Assert.Equal(new object[] { "dragged", "target" }, handed);
        }
    }
}
