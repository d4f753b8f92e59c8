/*
 * Binds the window to a paged QueryableCollectionView over SampleData rows ordered by
 * DisplayOrder, wrapped so that dropping one row on another swaps the two items' DisplayOrder
 * values and saves them. When the grid loads, a handler on its vertical scrollbar enlarges the
 * page by 25 each time the user reaches the bottom of a full page.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>

 

    public partial class Window1 : Window
    {
        public Window1(){
            InitializeComponent();
            this.DataContext = new MyDataContext{View={PageSize=30}};

        }

        void RadGridView1_Loaded(object sender, RoutedEventArgs e) {
            GridViewDataControl dataControl = (GridViewDataControl)sender;
            QueryableCollectionView view = ((MyDataContext)this.DataContext).View;
            ScrollBar sb = dataControl.ChildrenOfType<ScrollBar>().Where(s => s.Orientation == System.Windows.Controls.Orientation.Vertical).FirstOrDefault();
            sb.ValueChanged += (s, args) => {
                // The bottom is reached when the scrollbar value equals its Maximum.
                if (sb.Maximum == args.NewValue) {
                    // The page grows only when it is full: with PageSize 30 and 30 items, item 29
                    // is scrolled into view and PageSize becomes 55.
                    if (dataControl.Items.Count >= view.PageSize) {
                        dataControl.ScrollIntoView(dataControl.Items[view.PageSize - 1]);
                        view.PageSize += 25;
                    }
                }
            };

        }
    }
    public class MyDataContext {
        SampleDataContext context = new SampleDataContext();
        private QueryableCollectionView _View;
        public QueryableCollectionView View {
            get {
                if (_View == null) {
                    // Built once on first access; the query orders by DisplayOrder, so after the
                    // swap below, a refresh shows the new order.
                    _View = new QueryableCollectionView(new ReorderableCollectionView(context.SampleDatas.OrderBy(od => od.DisplayOrder), 
                        (x, y) => {
                            // This swaps values rather than shifting rows: dropping A (order 1)
                            // onto C (order 3) gives A 3 and C 1, leaving B at 2, and
                            // SubmitChanges saves both rows.
                            var first = (SampleData)x; var second = (SampleData)y;
                            var order = first.DisplayOrder;
                            first.DisplayOrder = second.DisplayOrder;
                            second.DisplayOrder = order;
                            context.SubmitChanges();
                        }));
                }
                return _View;
            }
        }
    }
}
