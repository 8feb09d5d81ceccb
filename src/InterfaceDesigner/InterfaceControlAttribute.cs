/*
 * Class-only attribute that holds two strings and a Type. The constructor sets them once, and
 * get-only properties read them back.
 */
using System;

namespace InterfaceDesigner
{
    [AttributeUsage(AttributeTargets.Class)]
    public class InterfaceControlAttribute : Attribute
    {
        public InterfaceControlAttribute(string strNameResource, string strControlName, Type ResourceType)
        {
            NameResource = strNameResource;
            ControlName = strControlName;
            this.ResourceType = ResourceType;
        }

        public string NameResource { get; }
        public string ControlName { get; }
        public Type ResourceType { get; }
    }
}
