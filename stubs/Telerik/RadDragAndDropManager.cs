// Stand-in for Telerik's RadDragAndDropManager, written from this project's callers: a plain mouse
// drag between elements marked AllowDrag and AllowDrop raises the query and info events. The drag
// cue is carried in the options but not drawn.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Telerik.Windows.Controls.DragDrop {
    public enum DragStatus {
        DragQuery,
        DropPossible,
        DropImpossible,
        DragComplete,
        DragCancel
    }

    public class DragDropOptions {
        public UIElement Source { get; set; }
        public UIElement Destination { get; set; }
        public object Payload { get; set; }
        public object DragCue { get; set; }
        public DragStatus Status { get; set; }
        public Point CurrentDragPoint { get; set; }
        public Point RelativeDragPoint { get; set; }
    }

    public class DragDropEventArgs : RoutedEventArgs {
        public DragDropEventArgs(RoutedEvent routedEvent, object source, DragDropOptions options)
            : base(routedEvent, source) {
            Options = options;
        }

        public DragDropOptions Options { get; private set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs {
        public DragDropQueryEventArgs(RoutedEvent routedEvent, object source, DragDropOptions options)
            : base(routedEvent, source, options) {
        }

        public bool? QueryResult { get; set; }
    }

    public static class RadDragAndDropManager {
        public static readonly RoutedEvent DragQueryEvent = EventManager.RegisterRoutedEvent(
            "DragQuery", RoutingStrategy.Bubble, typeof(EventHandler<DragDropQueryEventArgs>), typeof(RadDragAndDropManager));
        public static readonly RoutedEvent DropQueryEvent = EventManager.RegisterRoutedEvent(
            "DropQuery", RoutingStrategy.Bubble, typeof(EventHandler<DragDropQueryEventArgs>), typeof(RadDragAndDropManager));
        public static readonly RoutedEvent DragInfoEvent = EventManager.RegisterRoutedEvent(
            "DragInfo", RoutingStrategy.Bubble, typeof(EventHandler<DragDropEventArgs>), typeof(RadDragAndDropManager));

        public static readonly DependencyProperty AllowDragProperty = DependencyProperty.RegisterAttached(
            "AllowDrag", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false, OnAllowDragChanged));
        public static readonly DependencyProperty AllowDropProperty = DependencyProperty.RegisterAttached(
            "AllowDrop", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false));

        static UIElement pressed;
        static UIElement root;
        static Point pressPoint;
        static DragDropOptions drag;

        public static bool GetAllowDrag(DependencyObject element) {
            return (bool)element.GetValue(AllowDragProperty);
        }

        public static void SetAllowDrag(DependencyObject element, bool value) {
            element.SetValue(AllowDragProperty, value);
        }

        public static void SetAllowDrop(DependencyObject element, bool value) {
            element.SetValue(AllowDropProperty, value);
        }

        public static void AddDragQueryHandler(UIElement element, EventHandler<DragDropQueryEventArgs> handler) {
            element.AddHandler(DragQueryEvent, handler);
        }

        public static void AddDropQueryHandler(UIElement element, EventHandler<DragDropQueryEventArgs> handler) {
            element.AddHandler(DropQueryEvent, handler);
        }

        public static void AddDragInfoHandler(UIElement element, EventHandler<DragDropEventArgs> handler) {
            element.AddHandler(DragInfoEvent, handler);
        }

        static void OnAllowDragChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            UIElement element = (UIElement)d;
            element.PreviewMouseLeftButtonDown -= OnMouseDown;
            if ((bool)e.NewValue) {
                element.PreviewMouseLeftButtonDown += OnMouseDown;
            }
        }

        static void OnMouseDown(object sender, MouseButtonEventArgs e) {
            pressed = (UIElement)sender;
            pressPoint = e.GetPosition(pressed);
            // Moves and the release are watched on the window, so that they are seen wherever the
            // mouse is captured within it.
            root = (UIElement)PresentationSource.FromVisual(pressed).RootVisual;
            root.PreviewMouseMove -= OnMouseMove;
            root.PreviewMouseLeftButtonUp -= OnMouseUp;
            root.PreviewMouseMove += OnMouseMove;
            root.PreviewMouseLeftButtonUp += OnMouseUp;
        }

        static void OnMouseMove(object sender, MouseEventArgs e) {
            if (pressed == null || e.LeftButton != MouseButtonState.Pressed) {
                return;
            }
            Point current = e.GetPosition(root);
            if (drag == null) {
                Vector moved = e.GetPosition(pressed) - pressPoint;
                if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                    && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance) {
                    return;
                }
                DragDropOptions options = new DragDropOptions {
                    Source = pressed, Status = DragStatus.DragQuery, CurrentDragPoint = current, RelativeDragPoint = pressPoint
                };
                DragDropQueryEventArgs query = new DragDropQueryEventArgs(DragQueryEvent, pressed, options);
                pressed.RaiseEvent(query);
                if (query.QueryResult != true) {
                    pressed = null;
                    return;
                }
                drag = options;
                pressed.CaptureMouse();
                return;
            }
            drag.Destination = FindDropTarget(current);
            bool dropAccepted = false;
            if (drag.Destination != null) {
                DragDropQueryEventArgs query = new DragDropQueryEventArgs(DropQueryEvent, drag.Destination, drag);
                drag.Destination.RaiseEvent(query);
                dropAccepted = query.QueryResult == true;
            }
            drag.Status = dropAccepted ? DragStatus.DropPossible : DragStatus.DropImpossible;
            drag.CurrentDragPoint = current;
            // Only DragInfo on the source reports the drag's progress in this stub, whereas
            // Telerik's manager also raises DropInfo on the destination.
            pressed.RaiseEvent(new DragDropEventArgs(DragInfoEvent, pressed, drag));
        }

        static void OnMouseUp(object sender, MouseButtonEventArgs e) {
            root.PreviewMouseMove -= OnMouseMove;
            root.PreviewMouseLeftButtonUp -= OnMouseUp;
            UIElement source = pressed;
            DragDropOptions options = drag;
            pressed = null;
            drag = null;
            if (options != null) {
                source.ReleaseMouseCapture();
                options.Status = options.Status == DragStatus.DropPossible ? DragStatus.DragComplete : DragStatus.DragCancel;
                source.RaiseEvent(new DragDropEventArgs(DragInfoEvent, source, options));
            }
        }

        static UIElement FindDropTarget(Point point) {
            HitTestResult hit = VisualTreeHelper.HitTest(root, point);
            DependencyObject element = hit != null ? hit.VisualHit : null;
            while (element != null && !(element is UIElement && (bool)element.GetValue(AllowDropProperty))) {
                element = VisualTreeHelper.GetParent(element);
            }
            return (UIElement)element;
        }
    }
}
