// STAND-IN for the DirectShowLib library (DirectShow for .NET), which no package registry here
// serves, and for DirectShow itself, which needs Windows COM. It holds only the types and members
// that CYTAVIO.Authware.VideoRecord (Capture.cs, EquipmentManager.cs) uses. The capture and audio
// devices are the names in the environment variables DSHOW_VIDEO_DEVICES and DSHOW_AUDIO_DEVICES
// (separated by ';'). The filter-graph classes cannot work without COM: constructing one throws.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
        public static readonly Guid AudioInputDevice = new Guid("33D9A762-90C8-11D0-BD43-00A0C911CE86");
    }

    public class DsDevice
    {
        private DsDevice(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>No device has a COM moniker here.</summary>
        public IMoniker Mon { get { return null; } }

        /// <summary>Releases the moniker; there is none here.</summary>
        public void Dispose() { }

        /// <summary>One device for each name in DSHOW_VIDEO_DEVICES or DSHOW_AUDIO_DEVICES, in that order.</summary>
        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            // Any other category yields no devices here, whereas DirectShowLib enumerates the
            // system's devices of whatever category is asked for.
            string variable = category == FilterCategory.VideoInputDevice ? "DSHOW_VIDEO_DEVICES"
                : category == FilterCategory.AudioInputDevice ? "DSHOW_AUDIO_DEVICES" : null;
            string names = variable == null ? null : Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(names)) return new DsDevice[0];
            return Array.ConvertAll(names.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), name => new DsDevice(name));
        }
    }

    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            // Every failure becomes a COMException with one fixed message; DirectShowLib instead
            // takes the message from the HRESULT, or lets Marshal raise the exception mapped to
            // it.
            if (hr < 0) throw new COMException("DirectShow call failed", hr);
        }

        internal static COMException NoDirectShow()
        {
            return new COMException("No DirectShow on this machine: its filter graph needs Windows COM.");
        }
    }

    public class FilterGraph { public FilterGraph() { throw DsError.NoDirectShow(); } }
    public class VideoMixingRenderer9 { public VideoMixingRenderer9() { throw DsError.NoDirectShow(); } }
    public class VideoRenderer { public VideoRenderer() { throw DsError.NoDirectShow(); } }
    public class SampleGrabber { public SampleGrabber() { throw DsError.NoDirectShow(); } }

    public static class DsFindPin
    {
        public static IPin ByCategory(IBaseFilter filter, Guid category, int index) { throw DsError.NoDirectShow(); }
        public static IPin ByDirection(IBaseFilter filter, PinDirection direction, int index) { throw DsError.NoDirectShow(); }
    }

    public static class DsUtils
    {
        public static void FreeAMMediaType(AMMediaType mediaType)
        {
            // A null media type throws NullReferenceException here, where DirectShowLib's version
            // returns at once; DirectShowLib also releases the type's unkPtr and zeroes
            // formatSize, which this AMMediaType does not have.
            if (mediaType.formatPtr != IntPtr.Zero) Marshal.FreeCoTaskMem(mediaType.formatPtr);
            mediaType.formatPtr = IntPtr.Zero;
        }
    }

    public static class PinCategory { public static readonly Guid Capture = new Guid("FB6C4281-0353-11D1-905F-0000C0CC16BA"); }
    public static class MediaType { public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71"); }
    public static class MediaSubType { public static readonly Guid RGB24 = new Guid("E436EB7D-524F-11CE-9F53-0020AF0BA770"); }
    public static class FormatType { public static readonly Guid VideoInfo = new Guid("05589F80-C356-11CE-BF01-00AA0055595A"); }

    public enum PinDirection { Input, Output }
    public enum OABool { False = 0, True = -1 }
    public enum VfwCompressDialogs { Config = 1 }
    [Flags]
    public enum WindowStyle { ClipChildren = 0x02000000, ClipSiblings = 0x04000000, Child = 0x40000000 }

    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
        public Guid formatType;
        public IntPtr formatPtr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BitmapInfoHeader { public int Size; public int Width; public int Height; }

    [StructLayout(LayoutKind.Sequential)]
    public class VideoInfoHeader { public BitmapInfoHeader BmiHeader; }

    public struct PinInfo { public string name; }
    public struct FilterInfo { public string achName; public IFilterGraph2 pGraph; }
    public struct DsCAUUID { public int cElems; public IntPtr pElems; }

    public interface IMediaSample { }
    public interface IAMVideoControl { }
    public interface IPin { int QueryPinInfo(out PinInfo pInfo); }
    public interface IBaseFilter { int QueryFilterInfo(out FilterInfo pInfo); }
    public interface ISpecifyPropertyPages { int GetPages(out DsCAUUID pPages); }
    public interface IAMVfwCompressDialogs { int ShowDialog(VfwCompressDialogs dialog, IntPtr hwnd); }
    public interface IAMStreamConfig { int GetFormat(out AMMediaType mediaType); int SetFormat(AMMediaType mediaType); }
    public interface IMediaControl { int Run(); int StopWhenReady(); }

    public interface ISampleGrabberCB
    {
        int SampleCB(double SampleTime, IMediaSample pSample);
        int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen);
    }

    public interface ISampleGrabber
    {
        int SetMediaType(AMMediaType mediaType);
        int GetConnectedMediaType(AMMediaType mediaType);
        int SetCallback(ISampleGrabberCB callback, int whichMethod);
    }

    public interface IFilterGraph2
    {
        int AddFilter(IBaseFilter filter, string name);
        int AddSourceFilterForMoniker(IMoniker moniker, IBindCtx bindContext, string name, out IBaseFilter filter);
        int Connect(IPin output, IPin input);
    }

    public interface IVideoWindow
    {
        int put_WindowStyle(WindowStyle style);
        int put_Visible(OABool visible);
        int put_Owner(IntPtr owner);
        int get_Width(out int width);
        int get_Height(out int height);
        int SetWindowPosition(int left, int top, int width, int height);
    }
}
