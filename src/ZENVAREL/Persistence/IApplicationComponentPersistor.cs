/*
 * Declares a component's callbacks for new, load and close, and its load and save of the project
 * package.
 */
namespace ZENVAREL.Persistence
{
    public interface IApplicationComponentPersistor
    {
        bool QueryClose();

        void DoClose();

        void DoLoadComplete();

        void DoLoadStarted();

        void DoNew();
    }

    public interface IApplicationComponentPackagePersistor
    {
        void Load(ProjectPackage pkg);

        void Save(ProjectPackage pkg, PersistentScope Scope);
    }
}
