/*
 * Flags for what a save covers; Settings combines the three settings kinds.
 */
using System;

namespace ZENVAREL.Persistence
{
    [Flags]
    public enum PersistentScope
    {
        UserSettings = 1,
        ProjectSettings = 2,
        ApplicationSettings = 4,
        Settings = UserSettings | ProjectSettings | ApplicationSettings,
        Project = 8,
    }
}
