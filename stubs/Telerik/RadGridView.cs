// Stand-in for Telerik's WPF RadGridView, written from this project's callers: a ListBox whose rows
// are GridViewRow containers that show their item's property values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Telerik.Windows.Controls.GridView;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls.GridView {
    public class GridViewDataControl : ListBox {
        public event EventHandler<RowLoadedEventArgs> RowLoaded;

        public void Rebind() {
            Items.Refresh();
        }

        protected override DependencyObject GetContainerForItemOverride() {
            return new GridViewRow();
        }

        protected override bool IsItemItsOwnContainerOverride(object item) {
            return item is GridViewRow;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
            base.PrepareContainerForItemOverride(element, item);
            GridViewRow row = (GridViewRow)element;
            // Each row shows its item's public property values joined by four spaces, instead of
            // the per-column cells that Telerik's RadGridView builds.
            row.Content = string.Join("    ", item.GetType().GetProperties().Select(p => p.GetValue(item, null)));
            if (RowLoaded != null) {
                RowLoaded(this, new RowLoadedEventArgs(row));
            }
        }
    }

    public class GridViewRowItem : ListBoxItem {
        public GridViewDataControl GridViewDataControl {
            get { return ItemsControl.ItemsControlFromItemContainer(this) as GridViewDataControl; }
        }
    }

    public class GridViewRow : GridViewRowItem {
    }

    public class RowLoadedEventArgs : EventArgs {
        public RowLoadedEventArgs(GridViewRowItem row) {
            Row = row;
        }

        public GridViewRowItem Row { get; private set; }
    }
}

namespace Telerik.Windows.Controls {
    public class RadGridView : GridViewDataControl {
    }

    public static class ChildrenOfTypeExtensions {
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++) {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (child is T) {
                    yield return (T)child;
                }
                foreach (T descendant in child.ChildrenOfType<T>()) {
                    yield return descendant;
                }
            }
        }
    }
}
