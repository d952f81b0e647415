using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Security;

namespace qualelia.CaptureCAM.Utility
{
    class Localizer
    {
        static ResourceManager resMan;
        /// <summary>
        /// Returns the id itself when the resource is missing or lookup throws, so callers always
        /// get non-null text for a non-null id.
        /// </summary>
        public static string GetString(string id)
        {
            //look for id in current resource files
            try
            {
                // Resource texts store line breaks and tabs as escaped sequences; they are turned
                // into real control characters here.
                string s = resMan.GetString(id);
                if (s != null)
                    return s.Replace("\\r\\n", "\r\n").Replace("\\t","\t");  // CR - LF from string replace CL - LF
                else
                    return id;
            }
            catch(Exception e)
            {
                CCLogger.DebugFormat("Error trying to retrieve resource {0}: {1}", id == null ? "NULL" : id, e.ToString());
                return id;
            }
        }
        /// <summary>
        /// The resource text, or the id when none exists, is used as the format string, so a
        /// missing resource still formats the id.
        /// </summary>
        public static string Format(string fmt, params Object[] args)
        {
            return string.Format(GetString(fmt), args);
        }
        public static string Format(string fmt, Object obj1, Object obj2, Object obj3)
        {
            return string.Format(GetString(fmt), obj1, obj2, obj3);
        }
        public static string Format(string fmt, Object obj1, Object obj2)
        {
            return string.Format(GetString(fmt), obj1, obj2);
        }
        public static string Format(string fmt, Object obj1)
        {
            return string.Format(GetString(fmt), obj1);
        }
        /// <summary>
        /// Same lookup as GetString, but the return value tells whether a resource was found;
        /// resStr is set to the id on a miss or error.
        /// </summary>
        public static bool TryGetString(string id, ref string resStr)
        {
            //look for id in current resource files
            try
            {
                string s = resMan.GetString(id);
                if (s != null)
                {
                    resStr = s.Replace("\\r\\n", "\r\n").Replace("\\t", "\t");  // CR - LF from string replace CL - LF
                    return true;
                }
                else
                {
                    resStr = id;
                    return false;
                }
            }
            catch (Exception e)
            {
                CCLogger.DebugFormat("Error trying to retrieve resource {0}: {1}", id == null ? "NULL" : id, e.ToString());
                resStr = id;
                return false;
            }
        }

        /// <summary>
        /// Retrieves image resource with given id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Image GetImage(string id)
        {
            // Yields null when the id is missing or the object is not an Image.
            return resMan.GetObject(id) as Image;
        }

        /// <summary>
        /// Gets all text from resource file with given filename.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetAllTextFromFile(string filename)
        {
            // Unlike GetString, no escape replacement or fallback is done, so a missing name
            // yields null.
            return resMan.GetString(filename);
        }
        //get culture dependend resources from the correct resource file
        static Localizer()
        {
            resMan = CreateResourceManager();
        }

        /// <summary>
        /// Resources are read from the assembly holding Localizer, using the base name as written.
        /// </summary>
        static ResourceManager CreateResourceManager()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetAssembly(typeof(Localizer));
            return new ResourceManager("ralnoRel.Resources", asm);
        }
    }
}
