/*
 * Reads typed values from the child elements of saved XML for the Load and LoadState methods.
 */
using System;
using System.Globalization;
using System.Xml;

namespace ZENVAREL.ServicesModel.Persistence
{
    public static class XmlNodeExtensions
    {
        /// <summary>
        /// The value of the child element, or the default when it is missing.
        /// </summary>
        public static T ValueOrDefault<T>(this XmlNode xnParent, string strName, T Default)
        {
            // An empty element has no text node, so it also yields the default.
            XmlNode xnValue = xnParent.SelectSingleNode(strName + "/text()");
            if (xnValue == null)
            {
                return Default;
            }

            if (typeof(T).IsEnum)
            {
                // Enums are read by name, as the Save methods write them with ToString; unknown
                // text throws.
                return (T)Enum.Parse(typeof(T), xnValue.Value);
            }

            if (typeof(T) == typeof(bool))
            {
                return (T)(object)XmlConvert.ToBoolean(xnValue.Value);
            }

            return (T)Convert.ChangeType(xnValue.Value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
