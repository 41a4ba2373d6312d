/*
 * Picks the product photo to show for a detected scan head model, loading it from the embedded
 * resources. A model that is not found and any model without its own case get the NoScannerFound
 * picture.
 */
using System.Drawing;

namespace RMS_UI
{
    class RMS_Picture
    {
        public Image GetCurrentRMSPicture(Common.ScanHeadModel ScanHead)
        {
            switch (ScanHead)
            {
                case Common.ScanHeadModel.ScanHead_NOTFOUND: return EmbeddedResources.LoadImage("RMS_UI.Graphics.NoScannerFound.jpg");
                case Common.ScanHeadModel.RMS_300: return EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS2 300 Assy Top.jpg");
                case Common.ScanHeadModel.RMS_450: return EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS2 450 Assy Top.jpg");
                case Common.ScanHeadModel.RMS_600: return EmbeddedResources.LoadImage("RMS_UI.Graphics.RMS2 600 Assy Top.jpg");
                // Both ARC models map to the same back-view image.
                case Common.ScanHeadModel.RMS_ARC_24_36: return EmbeddedResources.LoadImage("RMS_UI.Graphics.ARC_36_48_BackView.jpg");
                case Common.ScanHeadModel.RMS_ARC_36_48: return EmbeddedResources.LoadImage("RMS_UI.Graphics.ARC_36_48_BackView.jpg");
                default: return EmbeddedResources.LoadImage("RMS_UI.Graphics.NoScannerFound.jpg");
            }

        }

    }


}
