// Stand-in for Xamarin.FFImageLoading.Transformations (not served): the transformations keep their settings; no bitmap is changed here.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public abstract class TransformationBase : ITransformation
    {
    }

    public class CircleTransformation : TransformationBase
    {
        public CircleTransformation() { }
        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }
        public double BorderSize { get; set; }
        public string BorderHexColor { get; set; }
    }

    public class RotateTransformation : TransformationBase
    {
        public double Degrees { get; set; }
    }

    public class TintTransformation : TransformationBase
    {
        public string HexColor { get; set; }
        public bool EnableSolidColor { get; set; }
    }

    public class CropTransformation : TransformationBase
    {
        public CropTransformation(double zoomFactor, double xOffset, double yOffset, double cropWidthRatio, double cropHeightRatio)
        {
            ZoomFactor = zoomFactor; XOffset = xOffset; YOffset = yOffset;
            CropWidthRatio = cropWidthRatio; CropHeightRatio = cropHeightRatio;
        }
        public double ZoomFactor { get; set; }
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public double CropWidthRatio { get; set; }
        public double CropHeightRatio { get; set; }
    }
}

namespace FFImageLoading.Transformations.Custom
{
    // AddPetPage.xaml names the tint under this namespace.
    public class TintTransformation : FFImageLoading.Transformations.TintTransformation { }
}
