using System.Linq;
using System.Reflection;

namespace qualelia.CaptureCAM.Utility
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// If both are the same reference true, else check the fields one by one
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool ArePublicFieldsEqual<T>(T obj1, T obj2)
            where T : class
        {
            if (obj1 == null || obj2 == null)
            {
                return obj1 == obj2;            //can't test equality of fields
            }

            if (obj1 == obj2)
            {
                return true;
            }

            return typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).All(p =>
            {
                object thisValue = p.GetValue(obj1);
                object value = p.GetValue(obj2);
                return object.Equals(thisValue, value);
            });
        }
    }
}
