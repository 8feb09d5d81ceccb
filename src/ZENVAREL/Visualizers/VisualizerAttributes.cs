/*
 * Declares class-level attributes that describe a visualizer type: its id and name, a resource
 * type with a name, description and icon, a documentation URL, serial visualizer metadata, and a
 * lifetime option. The ccSerialVisualizer base reads VisualizerAttribute.Name as the default
 * content name, and reads VisualizerDocumentationAttribute.Url to add a Help button.
 */
using System;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Names a visualizer: the id its saved state is kept under, and its name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class VisualizerAttribute : Attribute
    {
        public VisualizerAttribute(string strId, string strName)
        {
            Id = strId;
            Name = strName;
        }

        public string Id { get; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VisualizerResourceAttribute : Attribute
    {
        public VisualizerResourceAttribute(Type ResourceType)
        {
            this.ResourceType = ResourceType;
        }

        public Type ResourceType { get; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VisualizerDocumentationAttribute : Attribute
    {
        public VisualizerDocumentationAttribute(string strUrl)
        {
            // The Uri constructor throws for a string that is not a valid absolute URI. Attribute
            // instances are built when they are read through reflection, so the exception appears
            // at GetCustomAttribute rather than at compile time.
            Url = new Uri(strUrl);
        }

        public Uri Url { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SerialVisualizerAttribute : Attribute
    {
        public SerialVisualizerAttribute(string strNameResource, string strId, string strControlName, string strResources)
        {
            NameResource = strNameResource;
            Id = strId;
            ControlName = strControlName;
            Resources = strResources;
        }

        public string NameResource { get; }
        public string Id { get; }
        public string ControlName { get; }
        public string Resources { get; }
        public string LargeIconResource { get; set; }
        public string Description { get; set; }
    }

    public enum LifetimeOptions
    {
        Transient,
        Singleton,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VisualizerLifetimeAttribute : Attribute
    {
        public VisualizerLifetimeAttribute(LifetimeOptions Lifetime)
        {
            this.Lifetime = Lifetime;
        }

        public LifetimeOptions Lifetime { get; }
    }
}
