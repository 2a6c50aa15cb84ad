/*
 * Lays out gallery images in rows that fill the available width, with every image in a row scaled
 * to one shared height. MeasureOverride takes each child's width-to-height ratio, margins
 * included, from its ImageDataViewModel. It adds images to a row until the height that fills the
 * width drops below MAX_HEIGHT, measures them at that height and stores their sizes in Sizes.
 * ArrangeOverride relies on those stored sizes from the preceding measure pass and places children
 * left to right, wrapping to a new row.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace OnlineImageSearch
{
    public class OnlineGalleryPanel : Panel
    {
        public static Thickness IMAGE_MARGIN = new Thickness(5.0);
        private const double DEFAULT_HEIGHT = 130.0;
        private const double MAX_HEIGHT = 160.0;

        private Size[] Sizes;

        /// <summary>
        /// The range is inclusive at both ends: sum(r, 1, 3) is r[1] + r[2] + r[3].
        /// </summary>
        private static double sum(double[] nums, int from, int to)
        {
            return new ArraySegment<double>(nums, from, to - from + 1).Sum();
        }

        private void measure(UIElementCollection children, int from, int to, double height, double[] ratios)
        {
            for (int i = from; i <= to; ++i)
            {
                // For example, ratio 1.5 at height 120 gives width 180.
                var width = height * ratios[i];
                var size = new Size(width, height);
                children[i].Measure(size);
                Sizes[i] = size;
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var originalImagesCount = InternalChildren.Count;
            var ratios = new double[originalImagesCount];
            Sizes = new Size[originalImagesCount];

            // Fit as many images as possible per row after scaling
            // Calcualate their ratios first
            for (int i = 0; i < originalImagesCount; ++i)
            {
                // Children without an ImageDataViewModel keep ratio 0 and add no width to their
                // row.
                if ((InternalChildren[i] as ContentPresenter)?.Content is ImageDataViewModel img)
                {
                    var width = img?.Width + IMAGE_MARGIN.Left + IMAGE_MARGIN.Right;
                    var imageHeight = img?.Height + IMAGE_MARGIN.Top + IMAGE_MARGIN.Bottom;
                    if (width != null && imageHeight != null)
                    {
                        ratios[i] = width.Value / imageHeight.Value;
                    }
                }
            }

            // Fit algorithm
            int from = 0, to = 0;
            double height = 0;
            while (from < ratios.Length)
            {
                for (int i = to; i < ratios.Length; ++i)
                {
                    // This is the row height that makes images from..i exactly fill the width.
                    // With width 600 and ratios 1.5, 1.0, 1.5, the heights are 400, then 240, then
                    // 150. At 150 the row closes, giving widths 225, 150 and 225.
                    var h = availableSize.Width / sum(ratios, from, i);
                    if (h < MAX_HEIGHT || i == ratios.Length - 1)
                    {
                        // A final row that never drops below MAX_HEIGHT is measured at
                        // DEFAULT_HEIGHT (130) so it is not stretched. It then does not fill the
                        // width.
                        var toMeasure = h < MAX_HEIGHT ? h : DEFAULT_HEIGHT;
                        measure(InternalChildren, from, i, toMeasure, ratios);
                        height += toMeasure;
                        from = i + 1;
                        to = from;
                        break;
                    }
                }
            }
            return new Size(availableSize.Width, height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double x = 0, y = 0;
            for (int i = 0; i < InternalChildren.Count; ++i)
            {
                var c = InternalChildren[i];
                var size = Sizes[i];
                c.Arrange(new Rect(new Point(x, y), size));
                x += size.Width;

                // A 5-unit tolerance absorbs rounding in the summed widths. The next row starts
                // below the current row's height.
                if (x >= finalSize.Width - 5)
                {
                    x = 0;
                    y += size.Height;
                }
            }
            return finalSize;
        }
    }
}
