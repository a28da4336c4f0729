using System;
using System.Collections.Generic;

namespace PeoplesJukebox.Core.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Extension method applicable to all objects so that any object can perform a lazy load, like below:
        /// list1.LazyLoad<List<Item>>(ref _items, () => { return new List<Item>(); }
        /// </summary>
        public static T LazyLoad<T>(this object obj, ref T field, Func<T> load)
        { 
            // A field holding its default counts as unloaded. So for value types, a loaded value
            // equal to default(T), such as 0, is loaded again on every call.
            if (field == null || field.Equals(default(T)))
            {
                field = load();
            }

            return field;
        }
    }
}
