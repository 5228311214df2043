// Stand-in for ZXing.Net.Mobile.Forms: the scanner page. Headless there is no camera: what it reads is a host call,
// RaiseScanResult(result), which raises OnScanResult while the page is scanning. (The app names the overlay parameter
// `overlay`, as this stand-in does.)
using System.Collections.Generic;
using Xamarin.Forms;

namespace ZXing
{
    public enum BarcodeFormat { QR_CODE = 2048 }

    public sealed class ResultPoint { }

    public sealed class Result
    {
        public Result(string text, byte[] rawBytes, ResultPoint[] resultPoints, BarcodeFormat format)
        {
            Text = text;
            RawBytes = rawBytes;
            ResultPoints = resultPoints;
            BarcodeFormat = format;
        }

        public string Text { get; }
        public byte[] RawBytes { get; }
        public ResultPoint[] ResultPoints { get; }
        public BarcodeFormat BarcodeFormat { get; }
    }
}

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
        public bool? TryHarder { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerPage : ContentPage
    {
        public ZXingScannerPage(ZXing.Mobile.MobileBarcodeScanningOptions options = null, View overlay = null)
        {
            Options = options ?? new ZXing.Mobile.MobileBarcodeScanningOptions();
            Overlay = overlay;
        }

        public ZXing.Mobile.MobileBarcodeScanningOptions Options { get; }
        public View Overlay { get; }
        public bool DefaultOverlayShowFlashButton { get; set; }
        public bool IsScanning { get; set; } = true;

        public event ScanResultDelegate OnScanResult;

        // what the camera delivers when it reads a code of one of the formats asked for
        public void RaiseScanResult(Result result)
        {
            if (!IsScanning) return;
            if (Options.PossibleFormats.Count > 0 && !Options.PossibleFormats.Contains(result.BarcodeFormat)) return;
            OnScanResult?.Invoke(result);
        }
    }
}
