using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace ObveDex.Mobile.App.Properties
{
	[CompilerGenerated]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string DCExceptionMes_ErrorAddToDB => ResourceManager.GetString("DCExceptionMes_ErrorAddToDB", resourceCulture);

		internal static string DCExceptionMes_ErrorCalcRoad => ResourceManager.GetString("DCExceptionMes_ErrorCalcRoad", resourceCulture);

		internal static string DCExceptionMes_ErrorDeleteToDB => ResourceManager.GetString("DCExceptionMes_ErrorDeleteToDB", resourceCulture);

		internal static string DCExceptionMes_ErrorInput => ResourceManager.GetString("DCExceptionMes_ErrorInput", resourceCulture);

		internal static string DCExceptionMes_ErrorSameCoordValue => ResourceManager.GetString("DCExceptionMes_ErrorSameCoordValue", resourceCulture);

		internal static string DCExceptionMes_ErrorSameName => ResourceManager.GetString("DCExceptionMes_ErrorSameName", resourceCulture);

		internal static string DCExceptionMes_ErrorUndefined => ResourceManager.GetString("DCExceptionMes_ErrorUndefined", resourceCulture);

		internal static string DCExceptionMes_ErrorUpdateToDB => ResourceManager.GetString("DCExceptionMes_ErrorUpdateToDB", resourceCulture);

		internal static string DCExceptionMes_UserAbort => ResourceManager.GetString("DCExceptionMes_UserAbort", resourceCulture);

		internal Resources()
		{
		}
	}
}
