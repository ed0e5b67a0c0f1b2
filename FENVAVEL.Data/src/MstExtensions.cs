/*
 * Extension methods on MST that turn each multi-stream layout into a panel grid of columns by
 * rows, and check whether a given panel size fits the output limits. GetMatrix is the single table
 * of grid factors, and both GetMatrixSize and IsValidFor read it, so an MST value without a case
 * there falls to its default.
 */
namespace FENVAVEL.Data
{
    public static class MstExtensions
    {
        public static bool IsValidFor(this MST mst, int width, int height, int viHeight)
        {
            // Off is accepted for any size, including a zero width or height.
            if (mst == MST.Off)
            {
                return true;
            }

            if (width == 0 || height == 0)
            {
                // zero-size panel
                return false;
            }

            // calculate number of output panels
            var (widthFactor, heightFactor) = mst.GetMatrix();
            int panelCount = widthFactor * heightFactor;

            // calculate maximum number of pixels that can be sent out
            // CD-122+-BA HW defines the total as 8847360 -- this allows for a single
            //   right-facing to be output in 2560x1152 @ 59.9Hz
            const int totalPixels = 8847360;
            // Integer division rounds down: a 1920x1080 panel has 2073600 pixels, and 8847360 /
            // 2073600 gives 4, so at most four such panels fit.
            int maxPixels = totalPixels / (width * height);

            // Continuing the 1920x1080 example with MST_2x2: 4 panels is not more than 4, the
            // total width of 3840 is within 7680, and the total height of 2160 must not exceed
            // viHeight.
            return panelCount <= maxPixels
                   && width * widthFactor <= 7680
                   && height * heightFactor <= viHeight;
        }

        public static SizeData GetMatrixSize(this MST mst, int width, int height)
        {
            (int widthFactor, int heightFactor) = mst.GetMatrix();
            // For example, MST_1x3 with a 1280x720 panel gives 1280x2160.
            return new SizeData(width * widthFactor, height * heightFactor);
        }

        public static (int Width, int Height) GetMatrix(this MST mst)
        {
            switch (mst)
            {
                case MST.Off:
                    return (1, 1);
                case MST.MST_1x2:
                    return (1, 2);
                case MST.MST_1x3:
                    return (1, 3);
                case MST.MST_1x4:
                    return (1, 4);
                case MST.MST_2x1:
                    return (2, 1);
                case MST.MST_2x2:
                    return (2, 2);
                case MST.MST_3x1:
                    return (3, 1);
                case MST.MST_4x1:
                    return (4, 1);
                // Any value not listed maps to (0, 0), so its computed matrix size is zero by
                // zero.
                default:
                    return (0, 0);
            }
        }
    }
}
