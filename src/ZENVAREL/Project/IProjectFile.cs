using ZENVAREL.Persistence;

namespace ZENVAREL.Project
{
    public interface IProjectFile
    {
        /// <summary>
        /// The folder holding the project file; null while the project is unsaved.
        /// </summary>
        string ProjectFolder { get; }

        void MarkDirty();
    }

    public interface IDataStoreContainer
    {
        /// <summary>
        /// The project's one store of this type and name, created (and loaded from the project file) on first request.
        /// </summary>
        T TryFindOrCreateDataStore<T>(string strName = null) where T : class, IXmlDataSerializer, new();
    }
}
