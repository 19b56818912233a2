using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace CYTAVIO.Authware.Properties {
	/// <summary>
	///   一个强类型的资源类，用于查找本地化的字符串等。
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	[CompilerGenerated]
	internal class Resources {

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources() {
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					ResourceManager temp = new ResourceManager("CYTAVIO.Authware.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		internal static Bitmap ButtonCancle {
			get {
				return (Bitmap)ResourceManager.GetObject("ButtonCancle", resourceCulture);
			}
		}

		internal static Bitmap ButtonClose {
			get {
				return (Bitmap)ResourceManager.GetObject("ButtonClose", resourceCulture);
			}
		}

		internal static Bitmap ButtonOK {
			get {
				return (Bitmap)ResourceManager.GetObject("ButtonOK", resourceCulture);
			}
		}

		internal static Bitmap ButtonSelectFile {
			get {
				return (Bitmap)ResourceManager.GetObject("ButtonSelectFile", resourceCulture);
			}
		}

		internal static Bitmap DefautVideo {
			get {
				return (Bitmap)ResourceManager.GetObject("DefautVideo", resourceCulture);
			}
		}

		internal static Bitmap Logo {
			get {
				return (Bitmap)ResourceManager.GetObject("Logo", resourceCulture);
			}
		}

		internal static Bitmap NoticeInfomation {
			get {
				return (Bitmap)ResourceManager.GetObject("NoticeInfomation", resourceCulture);
			}
		}
	}
}
