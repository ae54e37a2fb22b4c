/*
 * Exposes a packaged PNG icon as a BitmapSource, converting its pack URI through one shared
 * ImageSourceConverter on every property read.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Obrotro.GroupPolicy.ToStudioUI.Resources
{
    public static class Images
    {
        private static readonly ImageSourceConverter Converter = new ImageSourceConverter();

        public static BitmapSource SearchMagnifyH32Bit12X12Icon => (BitmapSource)Converter.ConvertFrom("pack://application:,,,/ToStudioLib;component/Images/001_SearchMagnify_h32bit_12x12.png");
    }
}
