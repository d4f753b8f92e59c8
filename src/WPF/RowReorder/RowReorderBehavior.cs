/*
 * Lets users reorder the rows of a RadGridView by dragging one row onto another. On attach it
 * builds a transparent popup holding a rectangle, which serves as the drop indicator. As each row
 * loads, it turns on drag and drop for that row and hooks the handlers. OnDragQuery starts a drag
 * by storing the row's data item as payload, building a scaled snapshot as the drag cue and
 * opening the hidden indicator. OnDragInfo recolors the cue and moves the indicator, and
 * OnDropQuery accepts only rows of the same grid. OnDropInfo, once the drag completes, moves the
 * payload in the source or hands the move to an IReorderable, then refreshes the grid and closes
 * the indicator.
 */
using System;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;
using System.Linq;
using System.Diagnostics;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using WpfApplication1;

namespace WPF.RowReorder {
    public class RowReorderBehavior : Behavior<RadGridView> {

        
        
        /// <summary>
        /// Created once in OnAttached and reused for every drag; opened in OnDragQuery, closed on a
        /// completed or cancelled drop.
        /// </summary>
        Popup dropIndicator;
        private Popup DropIndicator { 
          get {return dropIndicator;}
          set{dropIndicator=value;}
         }
        /// <summary>
        /// When false, OnDropInfo calls Rebind after reordering, since a source without
        /// INotifyCollectionChanged raises no change the grid could pick up.
        /// </summary>
        public bool ItemsSourceSupportNotifications {
            get {
                return AssociatedObject.ItemsSource is INotifyCollectionChanged;
            }
        }
        /// <summary>
        /// Rebuilt at each drag start; OnDragInfo does nothing while it is still null.
        /// </summary>
        Grid dragCue;
        private Grid DragCue {
            get { return dragCue; }
          set { dragCue = value; }
        }
    
        /// <summary>
        /// Read once in OnAttached to fill the rectangle, so changing it afterwards does not
        /// recolor that rectangle.
        /// </summary>
        public static readonly DependencyProperty DropIndicatorBrushProperty =
              DependencyProperty.Register("DropIndicatorBrush",
                                          typeof(System.Windows.Media.Brush),
                                          typeof(RowReorderBehavior),
                                          new PropertyMetadata(new SolidColorBrush(Color.FromArgb(100,112,226,241))));

        public System.Windows.Media.Brush DropIndicatorBrush {
            get { return (System.Windows.Media.Brush)GetValue(DropIndicatorBrushProperty); }
            set { SetValue(DropIndicatorBrushProperty, value); }
        }

        /// <summary>
        /// Background given to the drag cue by OnDragInfo while the drop status is DropImpossible.
        /// </summary>
        public static readonly DependencyProperty DropImpossibleBackgroundProperty =
           DependencyProperty.Register("DropImpossibleBackground",
                                       typeof(System.Windows.Media.Brush),
                                       typeof(RowReorderBehavior),
                                       new PropertyMetadata(new SolidColorBrush(Colors.Red)));

        public System.Windows.Media.Brush DropImpossibleBackground {
            get { return (System.Windows.Media.Brush)GetValue(DropImpossibleBackgroundProperty); }
            set { SetValue(DropImpossibleBackgroundProperty, value); }
        }

        /// <summary>
        /// Background given to the drag cue by OnDragInfo in every other status.
        /// </summary>
        public static readonly DependencyProperty DropPossibleBackgroundProperty =
  DependencyProperty.Register("DropPossibleBackground",
                              typeof(System.Windows.Media.Brush),
                              typeof(RowReorderBehavior),
                              new PropertyMetadata(new SolidColorBrush(Colors.Transparent)));

        public System.Windows.Media.Brush DropPossibleBackground {
            get { return (System.Windows.Media.Brush)GetValue(DropPossibleBackgroundProperty); }
            set { SetValue(DropPossibleBackgroundProperty, value); }
        }

        protected override void OnAttached() {
            base.OnAttached();
            
            // Rows get their drag handlers as the grid loads them, because the row containers do
            // not exist yet at attach time.
            AssociatedObject.RowLoaded += new EventHandler<RowLoadedEventArgs>(AssociatedObject_RowLoaded);
            DropIndicator = new Popup() { AllowsTransparency = true, Focusable = false };
            DropIndicator.Child = new Rectangle { Fill = DropIndicatorBrush, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top,IsHitTestVisible=false };

        }

        void AssociatedObject_RowLoaded(object sender, RowLoadedEventArgs e) {
            GridViewRow row = e.Row as GridViewRow;
            // AllowDrag is set together with the handlers, so a row that loads again is not hooked
            // a second time.
            if (row!=null && !RadDragAndDropManager.GetAllowDrag(row)) {
                RadDragAndDropManager.SetAllowDrag(row, true);
                RadDragAndDropManager.SetAllowDrop(row, true);
                RadDragAndDropManager.AddDragQueryHandler(row, OnDragQuery);
                RadDragAndDropManager.AddDragInfoHandler(row, OnDragInfo);

                RadDragAndDropManager.AddDropQueryHandler(row, OnDropQuery);
                // OnDropInfo is added through AddDragInfoHandler and filters by Status itself.
                RadDragAndDropManager.AddDragInfoHandler(row, OnDropInfo);
            }
        }

        public void OnDragQuery(object sender, DragDropQueryEventArgs e) {
            GridViewRow row = sender as GridViewRow;
            // Dragging stays allowed only while the destination is nothing or a grid row.
            e.QueryResult = RadDragAndDropManager.GetAllowDrag(row)
                                        && (e.Options.Destination == null || e.Options.Destination is GridViewRow);

            //If the drag is starting, we store the Payload - the object we're dragging
            if (e.QueryResult==true && e.Options.Status == DragStatus.DragQuery) {
                // The payload is the row's data item; OnDropInfo later looks it up in the grid
                // items and the source list.
                e.Options.Payload = row.DataContext;
                DragCue = new Grid { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
                // Scaling by 0.97 makes the cue slightly smaller than the row it was taken from.
                DragCue.Children.Add(FrameworkElementHelper.ToImage(row, new ScaleTransform { ScaleX = 0.97, ScaleY = 0.97 }));
                e.Options.DragCue = DragCue;
                var rect = DropIndicator.Child as Rectangle;
                if (rect != null) {
                    rect.Height=row.ActualHeight;
                    rect.Width=25;
                }
                DropIndicator.Height = row.ActualHeight;
                DropIndicator.IsHitTestVisible = false;
                // The popup opens invisible; OnDragInfo shows it only while a drop is possible.
                DropIndicator.Opacity = 0;
                DropIndicator.IsOpen = true;
                DropIndicator.PlacementTarget = Application.Current.MainWindow;
                DropIndicator.Placement = PlacementMode.Top;
            }
        }

       

        public void OnDragInfo(object sender, DragDropEventArgs e) {
            //Called on each mouse movement. The DragCue background and the drop indicator show the state of our gesture
            if (e.Options.Status == DragStatus.DropImpossible && DragCue != null) {
                DragCue.Background = DropImpossibleBackground;
                DropIndicator.Opacity = 0;
            }
            else if (DragCue != null) {
                DragCue.Background = DropPossibleBackground;
                // Subtracting the grab point lines the indicator up with the row's left and top
                // edges, and the vertical offset then moves it down by one row height; pointer
                // (300,200), grab point (40,10) and height 22 give offsets 260 and 212.
                DropIndicator.HorizontalOffset = e.Options.CurrentDragPoint.X - e.Options.RelativeDragPoint.X;
                DropIndicator.VerticalOffset = e.Options.CurrentDragPoint.Y - e.Options.RelativeDragPoint.Y + DropIndicator.Height;
                Debug.WriteLine(e.Options.CurrentDragPoint);
                DropIndicator.Opacity = 100;
            }
        }
        public void OnDropQuery(object sender, DragDropQueryEventArgs e) {
            //Called when we're hovering over the target row
            GridViewRow target = e.Options.Destination as GridViewRow;
            //Check the target is over this AssociatedObject.
            //And setting QueryResults=true tells the RadDragAndDropManager that we're accepting this drag;
            //the RadDragAndDropManager will advertize this to the user by setting the DDPossible status.
            if (target != null) {
                //Allow drop only if the target row belongs to this grid
                e.QueryResult = target.GridViewDataControl == this.AssociatedObject;                
            } else{
                // Hovering anything that is not a row refuses the drop.
                e.QueryResult=false;
            }
           

        }

        public void OnDropInfo(object sender, DragDropEventArgs e) {
            object payload = e.Options.Payload;
            GridViewRow origin = e.Options.Source as GridViewRow;
            GridViewRow target = e.Options.Destination as GridViewRow;
            
            // Other statuses fall through to the cancel check below.
            if (origin != null && target != null && AssociatedObject.Items.Contains(payload) && e.Options.Status==DragStatus.DragComplete) {
                //Get the target's DataContext so we know which index it is
                object targetDataContext=AssociatedObject.ItemContainerGenerator.ItemFromContainer(target);

                var source = AssociatedObject.ItemsSource as IList;
                ICollectionView view = AssociatedObject.ItemsSource as ICollectionView;
                IReorderable reorderableCollection=null;
                // The view's SourceCollection is tried only when ItemsSource is not itself an
                // IList.
                if (view!=null && source==null) {
                    source=view.SourceCollection as IList;
                    reorderableCollection = view.SourceCollection as IReorderable;
                }
                    if (source!=null) {
                       // The index is taken before removing; moving index 1 onto index 4 removes
                       // it, so the target shifts to 3, and inserting at 4 puts the payload just
                       // after the target, while moving 4 onto 1 inserts it just before the
                       // target.
                       int newIndex = source.IndexOf(targetDataContext);
                       source.Remove(payload);
                        source.Insert(newIndex, payload);
                    } else if (reorderableCollection!=null) {
                        // The collection's own callback decides what a reorder means, given the
                        // dragged item and the target item.
                        reorderableCollection.Reorder(payload,targetDataContext);
                    }

                if (!ItemsSourceSupportNotifications)
                        AssociatedObject.Rebind();
                    else if (view != null)
                        view.Refresh();

                DropIndicator.IsOpen = false;

            }
            // A cancelled drag only closes the indicator and leaves the order unchanged.
            if (e.Options.Status == DragStatus.DragCancel) {
                DropIndicator.IsOpen = false;
            }
        }
    }
}
