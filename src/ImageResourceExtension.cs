using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WatchSector
{
    /// <summary>
    /// {local:ImageResource Name}: the image embedded in this assembly under that resource name.
    /// </summary>
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Source == null ? null : ImageSource.FromResource(Source, typeof(ImageResourceExtension).Assembly);
        }
    }
}
