/*
 * Tags a class, and only a class, with a category string readable through Category.
 */
using System;

namespace ZENVAREL.ServicesModel.Plugins
{
    [AttributeUsage(AttributeTargets.Class)]
    public class InstallationCategoryAttribute : Attribute
    {
        public InstallationCategoryAttribute(string strCategory)
        {
            Category = strCategory;
        }

        public string Category { get; }
    }
}
