/*
 * Declares two attributes for methods and properties: one carries no data, and the other keeps the
 * string given to its constructor in a read-only property.
 */
using System;

namespace qualelia.Attributes
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class StandardIconAttribute : Attribute
    {
        public StandardIconAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class IconFileNameIdentifierAttribute : Attribute
    {
        public IconFileNameIdentifierAttribute(string fileNameIdentifier)
        {
            IconFileNameIdentifier = fileNameIdentifier;
        }
        /// <summary>
        /// No null or empty check is made, so whatever string the constructor receives is returned
        /// here unchanged.
        /// </summary>
        public string IconFileNameIdentifier { get; }
    }
}
