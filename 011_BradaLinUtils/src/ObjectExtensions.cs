using System;

namespace BradaLin.Utils
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Applies the action to the object and returns the same object, so settings can be chained.
        /// </summary>
        public static T With<T>(this T obj, Action<T> action)
        {
            action(obj);
            return obj;
        }
    }
}
