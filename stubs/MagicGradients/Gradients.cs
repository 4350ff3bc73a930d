// Stand-in for the MagicGradients package (not served here): the types the app's XAML names.
// A renderer's stand-in: it draws nothing.
using System.Collections.Generic;
using Xamarin.Forms;

namespace MagicGradients
{
    public class GradientView : View
    {
        public LinearGradient GradientSource { get; set; }
    }

    [ContentProperty(nameof(Stops))]
    public class LinearGradient
    {
        public double Angle { get; set; }
        public IList<GradientStop> Stops { get; } = new List<GradientStop>();
    }

    public class GradientStop
    {
        public Color Color { get; set; }
        public float Offset { get; set; }
    }
}
