/*
 * Keeps one ResourceManager, built in the static constructor, and serves every lookup from it.
 * GetString and TryGetString turn the literal text backslash-r backslash-n and backslash-t found
 * in resources into real line breaks and tabs. The Format overloads pass GetString's result to
 * string.Format.
 */
namespace qualelia.Capture.Utility
{
	/// <summary>
	/// Looks up localized strings in the "qualeliaCapEncoder.Resources" resource set of this
	/// assembly. Lookups never throw; on a miss or error the caller gets the id back.
	/// </summary>
	internal class Localizer
	{
		private static System.Resources.ResourceManager resMan;

		public static string GetString(string id)
		{
			try
			{
				string text = resMan.GetString(id);
				if (text != null)
				{
					return text.Replace("\\r\\n", "\r\n").Replace("\\t", "\t");
				}
				// A missing resource returns the id itself, so Format then uses the id as its
				// format string.
				return id;
			}
			catch (System.Exception ex)
			{
				// A null id is logged as NULL, and the id, even if null, is still returned.
				string shownId = (id != null) ? id : "NULL";
				qualelia.CaptureCAM.Utility.CCLogger.DebugFormat("Error trying to retrieve resource {0}: {1}", shownId, ex.ToString());
				return id;
			}
		}

		public static string Format(string fmt, params object[] args)
		{
			return string.Format(GetString(fmt), args);
		}

		public static string Format(string fmt, object obj1, object obj2, object obj3)
		{
			return string.Format(GetString(fmt), obj1, obj2, obj3);
		}

		public static string Format(string fmt, object obj1, object obj2)
		{
			return string.Format(GetString(fmt), obj1, obj2);
		}

		public static string Format(string fmt, object obj1)
		{
			return string.Format(GetString(fmt), obj1);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool TryGetString(string id, ref string resStr)
		{
			bool result;
			try
			{
				string text = resMan.GetString(id);
				if (text != null)
				{
					string withLineBreaks = text.Replace("\\r\\n", "\r\n");
					resStr = withLineBreaks.Replace("\\t", "\t");
					result = true;
				}
				else
				{
					resStr = id;
					result = false;
				}
			}
			catch (System.Exception ex)
			{
				string shownId = (id != null) ? id : "NULL";
				qualelia.CaptureCAM.Utility.CCLogger.DebugFormat("Error trying to retrieve resource {0}: {1}", shownId, ex.ToString());
				resStr = id;
				result = false;
			}
			return result;
		}

		private static System.Resources.ResourceManager CreateResourceManager()
		{
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(typeof(Localizer));
			return new System.Resources.ResourceManager("qualeliaCapEncoder.Resources", assembly);
		}

		static Localizer()
		{
			resMan = CreateResourceManager();
		}
	}
}
