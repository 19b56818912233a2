/*
 * Shows a live preview from a chosen DirectShow video input device inside a Windows Forms control,
 * scaled to cover the control while keeping the video's aspect ratio. Callers first pass the
 * requested capture size, the host control and a property page owner window to SetupCapture.
 * ShowCapture then picks the device by its position in the video input list and has VideoPreview
 * build and run a graph: capture pin, then a sample grabber set to RGB24 with this object as its
 * callback, then a VMR9 renderer or the older video renderer. ResizeVideo fits the video window
 * again using the ratio VideoPreview stored, and CloseCapture, which ShowCapture and Dispose also
 * call, stops the graph and releases the COM objects held in fields.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;      
using System.Runtime.InteropServices; 
using System.Diagnostics;
using DirectShowLib; 



namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 视频录制 
    /// </summary>
    public class Capture : System.IDisposable, DirectShowLib.ISampleGrabberCB 
    {
        #region  变量

        //窗口大小改变事件
        public delegate void VideoSizeChangedEventHandler( int width, int height );

        /// <summary>
        /// Backing delegate for VideoSizeChanged; SaveSizeInfo invokes it with the grabber's
        /// connected frame width and height, and only when at least one handler is attached.
        /// </summary>
        private VideoSizeChangedEventHandler videoSizeChangedEventHandler; 

        /// <summary>
        /// Host control the video window is parented to and sized against; VideoPreview and
        /// ResizeVideo read its Width, Height and Handle, so SetupCapture must have set it first.
        /// </summary>
        private System.Windows.Forms.Control _videoWindowOwner;

        /// <summary>
        /// Parent window for the modal property frames opened by DisplayPinPage and
        /// DisplayPropertyPage; the video itself is parented to _videoWindowOwner instead.
        /// </summary>
        private IntPtr _hwnPropertyPageOwner;

        /// <summary>
        /// Device picked by ShowCapture; VideoPreview reads its moniker and name to add the source
        /// filter, and CloseCapture only drops the reference.
        /// </summary>
        private DsDevice _theDevice;

        private IPin _mPinStill;

        /// <summary>
        /// Same IVideoWindow as capWin, both taken from the graph; CloseCapture releases it through
        /// this field and nulls both.
        /// </summary>
        private IVideoWindow _mVideoWindow;

        /// <summary>
        /// Graph built anew by each VideoPreview and null when no preview exists; CloseCapture
        /// stops and releases it.
        /// </summary>
        private IFilterGraph2 _mFilterGraph;

        private IAMVideoControl _mVidControl;

        /// <summary>
        /// Capture source filter kept after VideoPreview so ShowVideoPropertyPage can open its
        /// pages later.
        /// </summary>
        private IBaseFilter _capFilter;

        /// <summary>
        /// Requested capture size; a value of zero or less keeps the device's current width or
        /// height, as SetConfigParms shows.
        /// </summary>
        private int _videoWidth;
        private int _videoHeight;

        /// 视频长宽比例
        private double _videoRatio;
        /// 父窗口大小比例
        private double _ownerRatio;

        /// <summary>
        /// A null capWin is the test ResizeVideo uses for "no preview running".
        /// </summary>
        private IVideoWindow capWin;

        #endregion

        #region 窗口大小事件

        /// <summary>
        /// Explicit accessors keep subscribers in videoSizeChangedEventHandler, which SaveSizeInfo
        /// calls directly.
        /// </summary>
        public event VideoSizeChangedEventHandler VideoSizeChanged
        {
            add { this.videoSizeChangedEventHandler = (VideoSizeChangedEventHandler)Delegate.Combine(this.videoSizeChangedEventHandler, value); }
            remove { this.videoSizeChangedEventHandler = (VideoSizeChangedEventHandler)Delegate.Remove(this.videoSizeChangedEventHandler, value); }
        }

        #endregion

        /// <summary>
        /// 获取视频列表
        /// </summary>
        /// <returns></returns>
        public List<Equipment> GetVideoList()
        {
            // Index is the device's position in the DirectShow video input enumeration, the same
            // position ShowCapture expects as capIndex.
            List<Equipment> list = new List<Equipment>(); 
            //获得一个视频设备
            DirectShowLib.DsDevice[] capDevices = DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.VideoInputDevice);
            for (int i = 0; i < capDevices.Length; i++)
            {
                list.Add( new Equipment() { Index = i, Name = capDevices[i].Name });
                // Each DsDevice is disposed as soon as its name is copied, since only the name and
                // position are returned.
                capDevices[i].Dispose();
            }
            return list;
        }

        /// <summary>
        /// Shows a modal OLE property frame for the given objects and page CLSIDs; the HRESULT it
        /// returns is checked with DsError by both callers.
        /// </summary>
        [DllImport("oleaut32.dll", CharSet=CharSet.Unicode)]
        private static extern int OleCreatePropertyFrame(
            IntPtr hwndOwner, 
            int x, 
            int y, 
            [MarshalAs(UnmanagedType.LPWStr)] string lpszCaption, 
            int cObjects, 
            [MarshalAs(UnmanagedType.Interface, ArraySubType=UnmanagedType.IUnknown)] 
            ref object ppUnk, 
            int cPages,
            IntPtr lpPageClsID, 
            int lcid, 
            int dwReserved, 
            IntPtr lpvReserved);

        /// <summary>
        /// 设置视频捕获
        /// </summary>
        /// <param name="width">视频捕获宽度</param>
        /// <param name="height">视频捕获高度</param>
        /// <param name="videoControl">视频捕获控件</param>
        /// <param name="ownerHandle">拥有控件</param>
        public void SetupCapture(int width, int height, Control videoControl, IntPtr ownerHandle)
        {
            // Only stores the values and opens nothing. This must run before ShowCapture, which
            // reads the owner control's size and handle and sets the capture size.
            _videoWidth = width;
            _videoHeight = height;
            _videoWindowOwner = videoControl;// 视频控件

            // ownerHandle is used only as the parent of property frames.
            _hwnPropertyPageOwner = ownerHandle;
           
        }

        /// <summary>
        /// Switches the preview to device capIndex, tearing down any preview first; throws a plain
        /// Exception when capIndex is not below the device count, and failures inside VideoPreview
        /// propagate to the caller.
        /// </summary>
        public void ShowCapture(int capIndex, bool showPin)
        {

            

            // Closing first means a second call replaces the running graph rather than building a
            // second one beside it.
            CloseCapture();

            //获得一个视频设备
            DirectShowLib.DsDevice[] capDevices = DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.VideoInputDevice);
            if (capDevices.Length > capIndex)
            {
                _theDevice = capDevices[capIndex];
            }
            else
            {
                throw new Exception();
            }

            // With showPin true, the capture pin's modal property page opens before the pins
            // connect, so format choices made there take effect on connection.
            VideoPreview(showPin); 
        }

        public void ResizeVideo()
        {
            // capWin and _videoRatio are set only by VideoPreview: with no preview running there is
            // no video window to place. The area's size and ratio are read fresh here.
            if (capWin == null)
            {
                return;
            }
            int x, y,ox,oy;

            //显示窗口的尺寸
            int ownerWidth = _videoWindowOwner.Width;
            int ownerHeight = _videoWindowOwner.Height;
            // A zero-height owner makes this ratio infinite, which sends the code to the
            // width-filling branch below.
            _ownerRatio = ownerWidth / ((double)(ownerHeight));

            //显示视频小于窗体，按比例放大再剪切
            if (_videoRatio > _ownerRatio)
            {
                // Height is filled and the sides are cropped. Example: 640x480 video (ratio 1.333)
                // in a 400x400 area gives 533x400 placed at x -66.
                y = ownerHeight;
                x = (int)(ownerHeight * _videoRatio);

                ox = -(x - ownerWidth) / 2;
                oy = 0;

            }
            else//显示视频大于窗体，按比例缩小
            {
                // Otherwise the width is filled and top and bottom are cropped. Example: 640x480
                // video in an 800x400 area (owner ratio 2.0) gives 800x600 at y -100.
                x = ownerWidth;
                y = (int)(x / _videoRatio);

                ox = 0;
                oy = -(y - ownerHeight) / 2;
            }

           // SetWindowPosition is relative to the owner's client area, so the negative offsets
           // push the overflow past the control's edges.
           int hr = capWin.put_Owner( _videoWindowOwner.Handle);
           DsError.ThrowExceptionForHR(hr);
           hr = capWin.SetWindowPosition(ox, oy, x,y);
           DsError.ThrowExceptionForHR(hr);
        }


        /// <summary>
        /// Builds the capture graph, places the video window over the owner control and runs the
        /// graph; errors throw from the first failing step, and the finally block releases only the
        /// local grabber references.
        /// </summary>
        private void VideoPreview(bool showPinProperty)
        {
            int hr;

            ISampleGrabber sampGrabber = null;
            IPin ipinSampleGrabberIn = null;
            IPin ipinSampleGrabberOut = null;

            // The graph is stored in a field before the try so CloseCapture can release it even
            // when a later step throws.
            _mFilterGraph = new FilterGraph() as IFilterGraph2;
            try
            {
                Debug.Assert(_mFilterGraph != null, "_mFilterGraph != null");

                //进视频设备添加到filterGraph
                hr = _mFilterGraph.AddSourceFilterForMoniker(

                    //视频设备
                    _theDevice.Mon,
                    //文件绑定
                    null,
                    //设备名称
                    _theDevice.Name, 
                    //输出结果
                    out _capFilter
                    );
                DsError.ThrowExceptionForHR(hr);


                // First capture-category pin of the source filter; its format is set here and it
                // is connected to the grabber below.
                IPin ipinCap = DsFindPin.ByCategory(_capFilter, PinCategory.Capture, 0);
                // The size from SetupCapture is set before the pin connects.
                SetConfigParms(ipinCap, _videoWidth, _videoHeight);
                if (showPinProperty)
                {
                    DisplayPinPage(ipinCap);
                }
           
                //设置渲染器为VMR9
                IBaseFilter mVMR9;
                // Creating VMR9 throws where it is not available, and any exception falls back to
                // the older Video Renderer.
                try
                {
                    mVMR9 = new VideoMixingRenderer9() as IBaseFilter;
                }
                catch 
                {
                    mVMR9 = new VideoRenderer() as IBaseFilter;
                }

                IPin ipinFilterIn = DsFindPin.ByDirection(mVMR9, PinDirection.Input, 0);


                // Connect may insert intermediate filters when the capture pin cannot supply the
                // RGB24 type the grabber demands.
                sampGrabber = new SampleGrabber() as ISampleGrabber;

                IBaseFilter baseGrabFlt = sampGrabber as IBaseFilter;
                ConfigureSampleGrabber(sampGrabber);



                // 添加到filterGraph：grabber
                hr = _mFilterGraph.AddFilter(baseGrabFlt, "Ds.NET Grabber");
                DsError.ThrowExceptionForHR(hr);

               
                ipinSampleGrabberIn = DsFindPin.ByDirection(baseGrabFlt, PinDirection.Input, 0);
                ipinSampleGrabberOut = DsFindPin.ByDirection(baseGrabFlt, PinDirection.Output, 0);


                // 添加到filterGraph：_mVideoRenderer
                _mFilterGraph.AddFilter(mVMR9, "Video Render");

                // 网络视频设备连向filterGrav: capture pin -> grabber -> renderer, so BufferCB sees
                // every frame.
                hr = _mFilterGraph.Connect(ipinCap, ipinSampleGrabberIn);
                DsError.ThrowExceptionForHR(hr);
                hr = _mFilterGraph.Connect(ipinSampleGrabberOut, ipinFilterIn);
                DsError.ThrowExceptionForHR(hr);
                // The connected pins and the graph hold their own references.
                Marshal.ReleaseComObject(ipinCap);
                Marshal.ReleaseComObject(ipinFilterIn);
                Marshal.ReleaseComObject(mVMR9);


                //设置渲染的视频窗口
                 capWin = _mVideoWindow = _mFilterGraph as IVideoWindow;

                 hr = capWin.put_WindowStyle(WindowStyle.Child | WindowStyle.ClipSiblings | WindowStyle.ClipChildren);
                 DirectShowLib.DsError.ThrowExceptionForHR(hr);

                hr = capWin.put_Visible(DirectShowLib.OABool.True);
                DsError.ThrowExceptionForHR(hr);
               
                int videoWidth, videoHeight;
                int outWidth = _videoWindowOwner.Width;
                int outHeight = _videoWindowOwner.Height;

                ///获取视频大小
                hr = capWin.get_Width(out videoWidth);
                DsError.ThrowExceptionForHR(hr);

                hr = capWin.get_Height(out videoHeight);
                DsError.ThrowExceptionForHR(hr);
                
                //保存视频与控件比例
                _videoRatio = videoWidth / ((double)(videoHeight));
                _ownerRatio = outWidth / ((double)(outHeight));


                
                    //显示视频
                int newHeight, newWidth,newLeft,newTop;

                //按比例拉伸
                //显示视频小于窗体，按比例放大再裁减
                if (_videoRatio > _ownerRatio)
                {
                    newHeight = outHeight;
                    newWidth = (int)(outHeight * _videoRatio);

                    newLeft = -(newWidth - outWidth)/2;
                    newTop = 0;

                }
                else//显示视频大于窗体，按比例缩小
                {
                    newWidth = outWidth;
                    newHeight = (int)(newWidth / _videoRatio);

                    newLeft = 0;
                    newTop = -(newHeight - outHeight) / 2;
                }


               

                hr = capWin.put_Owner(_videoWindowOwner.Handle);
                DsError.ThrowExceptionForHR(hr);


                //显示视频
                hr = capWin.SetWindowPosition(newLeft, newTop, newWidth, newHeight);
                DsError.ThrowExceptionForHR(hr);

                //执行filterGraph
                IMediaControl mediaCtrl = _mFilterGraph as IMediaControl;
                // Running starts streaming, after which the grabber calls BufferCB for each frame.
                hr = mediaCtrl.Run();
                DsError.ThrowExceptionForHR(hr);
            }
            finally
            {
                // The graph keeps the grabber filter it was given, so releasing these local
                // references does not remove it from the graph.
                if (sampGrabber != null)
                {
                    Marshal.ReleaseComObject(sampGrabber); sampGrabber = null;
                }
                if (ipinSampleGrabberIn != null)
                {
                    Marshal.ReleaseComObject(ipinSampleGrabberIn); ipinSampleGrabberIn = null;
                }
                if (ipinSampleGrabberOut != null)
                {
                    Marshal.ReleaseComObject(ipinSampleGrabberOut); ipinSampleGrabberOut = null;
                }
            }
        }


       

        /// <summary>
        /// Every step is guarded by a null check, so this also runs when no preview exists and when
        /// called repeatedly; errors from stopping are swallowed so the releases still run.
        /// </summary>
        public void CloseCapture()
        {
            //停止filterGraph
            try
            {
                if (_mFilterGraph != null)
                {
                    IMediaControl mediaCtrl = _mFilterGraph as IMediaControl;
                    mediaCtrl.StopWhenReady();
                }
            }
            catch { }

            // The window is hidden and detached from the control before the graph behind it is
            // released.
            if (_mVideoWindow != null)
            {
                _mVideoWindow.put_Visible(DirectShowLib.OABool.False);
                _mVideoWindow.put_Owner(IntPtr.Zero);
                Marshal.ReleaseComObject(_mVideoWindow); _mVideoWindow = null; capWin = null;
            }

            //释放视频资源
            if (_mFilterGraph != null)
            {
                Marshal.ReleaseComObject(_mFilterGraph); _mFilterGraph = null;
            }

            if (_theDevice != null)
            {
                _theDevice = null;
            }
            if (_capFilter != null)
            {
                Marshal.ReleaseComObject(_capFilter); _capFilter = null;
            }
            if (_mVidControl != null)
            {
                Marshal.ReleaseComObject(_mVidControl); _mVidControl = null;
            }
            if( _mPinStill != null )
            {
                Marshal.ReleaseComObject( _mPinStill ); _mPinStill = null;
            }
        }

        /// <summary>
        /// Before ShowCapture or after CloseCapture _capFilter is null, both casts in
        /// DisplayPropertyPage yield null, and nothing is shown.
        /// </summary>
        public void ShowVideoPropertyPage()
        {
            DisplayPropertyPage(_capFilter);
        }

        /// <summary>
        /// Opens a modal frame with the pin's own property pages, captioned with the pin name; the
        /// CLSID array from GetPages is CoTaskMem and is freed after the frame closes.
        /// </summary>
        private void DisplayPinPage(IPin pin)
        {
            PinInfo pInfo;
            pin.QueryPinInfo(out pInfo);

            int hr;
            ISpecifyPropertyPages specPages = pin as ISpecifyPropertyPages;
            DsCAUUID caGUID;
            hr = specPages.GetPages(out caGUID);
            DsError.ThrowExceptionForHR(hr);
            object oPin = pin;
            hr = OleCreatePropertyFrame(
                _hwnPropertyPageOwner, // Parent
                0, 0,                   // (x,y) Position
                pInfo.name,             // Caption
                1, ref oPin,            // # of Objects, Array of object
                caGUID.cElems,         // # of property pages
                caGUID.pElems,         // Array of property page CLSIDs
                0,                      // Locale Identifier
                0, IntPtr.Zero          // Reserved
                );
            DsError.ThrowExceptionForHR(hr);
            Marshal.FreeCoTaskMem(caGUID.pElems);
            Marshal.ReleaseComObject(specPages);
        }

        /// <summary>
        /// Shows the filter's property pages, or the VfW compression config dialog when the filter
        /// offers no ISpecifyPropertyPages; a filter with neither shows nothing.
        /// </summary>
        private void DisplayPropertyPage(IBaseFilter dev)
        {
            int hr;
            // Get the ISpecifyPropertyPages for the filter
            ISpecifyPropertyPages specPages = dev as ISpecifyPropertyPages;


            if (specPages == null)
            {
                // If the filter doesn't implement ISpecifyPropertyPages, try displaying IAMVfwCompressDialogs instead!
                IAMVfwCompressDialogs compressDialogs = dev as IAMVfwCompressDialogs;
                if (compressDialogs != null)
                {
                    hr = compressDialogs.ShowDialog(VfwCompressDialogs.Config, IntPtr.Zero);
                    DsError.ThrowExceptionForHR(hr);
                }
            }
            else
            {
                // Get the name of the filter from the FilterInfo struct
                FilterInfo filterInfo;
                hr = dev.QueryFilterInfo(out filterInfo);
                DsError.ThrowExceptionForHR(hr);

                // Get the propertypages from the property bag
                DsCAUUID caGUID;
                hr = specPages.GetPages(out caGUID);
                DsError.ThrowExceptionForHR(hr);

                // Create and display the OlePropertyFrame
                object oDevice = dev;
                hr = OleCreatePropertyFrame(_hwnPropertyPageOwner, 0, 0, filterInfo.achName, 1, ref oDevice, caGUID.cElems, caGUID.pElems, 0, 0, IntPtr.Zero);
                DsError.ThrowExceptionForHR(hr);

                // Release COM objects
                Marshal.FreeCoTaskMem(caGUID.pElems);
                Marshal.ReleaseComObject(specPages);

                // QueryFilterInfo returns an added reference to the graph, released here.
                if (filterInfo.pGraph != null)
                {
                    Marshal.ReleaseComObject(filterInfo.pGraph);
                }
            }
        }
      


        /// <summary>
        /// Reads the pin's current format, changes only the bitmap header's width and height inside
        /// it, and writes it back; requires IAMStreamConfig and a VideoInfoHeader format, and must
        /// run before the pin connects. Example: SetupCapture(1280, 0, ...) changes only the width.
        /// </summary>
        private void SetConfigParms(IPin pStill, int iWidth, int iHeight)
        {
            int hr;
            AMMediaType mediaType;

            IAMStreamConfig videoStreamConfig = pStill as IAMStreamConfig;
            hr = videoStreamConfig.GetFormat(out mediaType);
            DsError.ThrowExceptionForHR(hr);


            try
            {
                VideoInfoHeader v = new VideoInfoHeader();
                // The header is copied out of the unmanaged format block into the managed object,
                // edited, then copied back into the same block.
                Marshal.PtrToStructure(mediaType.formatPtr, v);

                if (iWidth > 0)
                {
                    v.BmiHeader.Width = iWidth;
                }

                if (iHeight > 0)
                {
                    v.BmiHeader.Height = iHeight;
                }

                // fDeleteOld is false because the block holds a plain copy of the same structure,
                // not one to be freed.
                Marshal.StructureToPtr(v, mediaType.formatPtr, false);
                hr = videoStreamConfig.SetFormat(mediaType);
                DsError.ThrowExceptionForHR(hr);
            }
            finally
            {
                // Frees the format block and media type even when SetFormat fails.
                DsUtils.FreeAMMediaType(mediaType);
                mediaType = null;
            }
        }



        private void ConfigureSampleGrabber(ISampleGrabber sampGrabber)
        {
            AMMediaType media;
            int hr;

            // Set the media type to Video/RBG24
            media = new AMMediaType();
            media.majorType = MediaType.Video;
            media.subType = MediaSubType.RGB24;
            media.formatType = FormatType.VideoInfo;
            // Only major type, subtype and format type are set, so the grabber accepts RGB24 at
            // any frame size.
            hr = sampGrabber.SetMediaType(media);
            DsError.ThrowExceptionForHR(hr);

            DsUtils.FreeAMMediaType(media);
            media = null;


            // Configure the samplegrabber
            hr = sampGrabber.SetCallback(this, 1);
            DsError.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Raises VideoSizeChanged with the connected frame size; needs a connected grabber and
        /// throws NotSupportedException when the format is not VideoInfo or has no format block.
        /// </summary>
        private void SaveSizeInfo(ISampleGrabber sampGrabber)
        {
            int hr;

            // Get the media type from the SampleGrabber
            AMMediaType media = new AMMediaType();
              
            hr = sampGrabber.GetConnectedMediaType(media);
            DsError.ThrowExceptionForHR(hr);

            if ((media.formatType != FormatType.VideoInfo) || (media.formatPtr == IntPtr.Zero))
            {
                throw new NotSupportedException("Unknown Grabber Media Format");
            }

            // Grab the size info
            VideoInfoHeader videoInfoHeader = (VideoInfoHeader)Marshal.PtrToStructure(media.formatPtr, typeof(VideoInfoHeader));
            if (videoSizeChangedEventHandler != null)
            {
                videoSizeChangedEventHandler(videoInfoHeader.BmiHeader.Width, videoInfoHeader.BmiHeader.Height );
            }

            DsUtils.FreeAMMediaType(media);
        }

        /// <summary>
        /// Disposing only runs CloseCapture.
        /// </summary>
        public void Dispose()
        {
            CloseCapture();
        }


        /// <summary>
        /// 运行记录视频
        /// </summary>
        /// <param name="SampleTime"></param>
        /// <param name="pBuffer"></param>
        /// <param name="BufferLen"></param>
        /// <returns></returns>
        public int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen)
        {
            return 0;
        }

        /// <summary>
        /// 样本记录视频
        /// </summary>
        /// <param name="SampleTime"></param>
        /// <param name="pSample"></param>
        /// <returns></returns>
        public int SampleCB(double SampleTime, IMediaSample pSample)
        {
            return 0;
        }

    }
}
