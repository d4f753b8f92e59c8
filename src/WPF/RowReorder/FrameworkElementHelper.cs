using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WPF.RowReorder {
    public static class FrameworkElementHelper {
        /// <summary>
        /// Renders the element as it looks now into an Image that carries the given transform.
        /// </summary>
        public static Image ToImage(FrameworkElement element, Transform transform) {
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)element.ActualWidth, (int)element.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            return new Image { Source = bitmap, RenderTransform = transform };
        }
    }
}
