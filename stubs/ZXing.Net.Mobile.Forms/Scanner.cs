// Stand-in for the ZXing.Net.Mobile.Forms package (not served by any registry here): the scanner
// view, its overlay and its options. The camera is the host's: it hands each decoded text to
// Deliver, and the view passes it on as OnScanResult only while scanning and analysing.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ZXing.Mobile
{
    public class CameraResolution
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; }
        public bool? UseFrontCameraIfAvailable { get; set; }
        public bool? AutoRotate { get; set; }
        public bool? TryHarder { get; set; }
        public int DelayBetweenContinuousScans { get; set; }
        public Func<List<CameraResolution>, CameraResolution> CameraResolutionSelector { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public event ScanResultDelegate OnScanResult;

        public ZXing.Mobile.MobileBarcodeScanningOptions Options { get; set; } = new ZXing.Mobile.MobileBarcodeScanningOptions();
        public bool IsScanning { get; set; }
        public bool IsAnalyzing { get; set; }

        /// <summary>
        /// Called by the camera with the text it read; returns whether the view took it.
        /// </summary>
        public bool Deliver(string text)
        {
            if (!IsScanning || !IsAnalyzing)
                return false;
            var formats = Options.PossibleFormats;
            var format = formats != null && formats.Count > 0 ? formats[0] : BarcodeFormat.QR_CODE;
            OnScanResult?.Invoke(new Result(text, null, null, format));
            return true;
        }
    }

    public class ZXingDefaultOverlay : Grid
    {
        public string TopText { get; set; }
        public string BottomText { get; set; }
    }
}
